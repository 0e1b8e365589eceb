namespace ABM_6.Forms.Process
{
    partial class frmProcess1MSTInNew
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgitemhistory = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpjobout = new System.Windows.Forms.DateTimePicker();
            this.txtJobOutNo = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgHistory = new System.Windows.Forms.DataGridView();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtInvSuffix = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMtrs = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbgrp = new System.Windows.Forms.ComboBox();
            this.txtPcsIn = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtrate = new System.Windows.Forms.TextBox();
            this.dgItemDetail = new System.Windows.Forms.DataGridView();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbProcess = new System.Windows.Forms.ComboBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgitemhistory)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItemDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.label9);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 44;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(478, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(381, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label21);
            this.pnlHeader.Controls.Add(this.cmbsales);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 1;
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
            this.lblHeader.Text = "ADD NEW JOBIN - PROCESS 1";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(-288, -80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "A/c :";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Enabled = false;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(2, 1);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 17);
            this.label21.TabIndex = 2;
            this.label21.Text = "A/c :";
            this.label21.Visible = false;
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.Enabled = false;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(66, 0);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(155, 21);
            this.cmbsales.TabIndex = 8;
            this.cmbsales.Visible = false;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.cmbProcess);
            this.gbWork.Controls.Add(this.groupBox3);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.dtpjobout);
            this.gbWork.Controls.Add(this.txtJobOutNo);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.alstWorker);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.txtInvSuffix);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.txtPrefix);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1024, 567);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgitemhistory);
            this.groupBox3.Location = new System.Drawing.Point(482, 77);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(517, 200);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Finished Item History";
            // 
            // dgitemhistory
            // 
            this.dgitemhistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgitemhistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgitemhistory.Location = new System.Drawing.Point(4, 21);
            this.dgitemhistory.MultiSelect = false;
            this.dgitemhistory.Name = "dgitemhistory";
            this.dgitemhistory.ReadOnly = true;
            this.dgitemhistory.RowHeadersVisible = false;
            this.dgitemhistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgitemhistory.Size = new System.Drawing.Size(444, 172);
            this.dgitemhistory.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(836, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 17);
            this.label6.TabIndex = 13;
            this.label6.Text = "Date :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(819, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 17);
            this.label3.TabIndex = 10;
            this.label3.Text = "Job No :";
            // 
            // dtpjobout
            // 
            this.dtpjobout.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpjobout.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpjobout.Location = new System.Drawing.Point(890, 44);
            this.dtpjobout.Name = "dtpjobout";
            this.dtpjobout.Size = new System.Drawing.Size(93, 23);
            this.dtpjobout.TabIndex = 14;
            // 
            // txtJobOutNo
            // 
            this.txtJobOutNo.Enabled = false;
            this.txtJobOutNo.Location = new System.Drawing.Point(890, 17);
            this.txtJobOutNo.Name = "txtJobOutNo";
            this.txtJobOutNo.Size = new System.Drawing.Size(93, 23);
            this.txtJobOutNo.TabIndex = 11;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgHistory);
            this.groupBox2.Location = new System.Drawing.Point(6, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 200);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Raw-Material History";
            // 
            // dgHistory
            // 
            this.dgHistory.AllowUserToDeleteRows = false;
            this.dgHistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgHistory.Location = new System.Drawing.Point(4, 21);
            this.dgHistory.MultiSelect = false;
            this.dgHistory.Name = "dgHistory";
            this.dgHistory.ReadOnly = true;
            this.dgHistory.RowHeadersVisible = false;
            this.dgHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgHistory.Size = new System.Drawing.Size(345, 172);
            this.dgHistory.TabIndex = 0;
            // 
            // alstWorker
            // 
            this.alstWorker.Enabled = false;
            this.alstWorker.Location = new System.Drawing.Point(560, 18);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new System.Drawing.Size(253, 22);
            this.alstWorker.TabIndex = 9;
            this.alstWorker.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            this.alstWorker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstWorker_KeyPress);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(105, 44);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(339, 27);
            this.txtRemarks.TabIndex = 8;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Purple;
            this.label17.Location = new System.Drawing.Point(25, 47);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 17);
            this.label17.TabIndex = 143;
            this.label17.Text = "Remarks:";
            // 
            // txtInvSuffix
            // 
            this.txtInvSuffix.Location = new System.Drawing.Point(263, 18);
            this.txtInvSuffix.Name = "txtInvSuffix";
            this.txtInvSuffix.Size = new System.Drawing.Size(36, 23);
            this.txtInvSuffix.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.txtRefNo);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lblMtrs);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cmbgrp);
            this.groupBox1.Controls.Add(this.txtPcsIn);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtrate);
            this.groupBox1.Controls.Add(this.dgItemDetail);
            this.groupBox1.Location = new System.Drawing.Point(6, 277);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(993, 284);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(614, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 17);
            this.label8.TabIndex = 5;
            this.label8.Text = "RefNo:";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(4, 17);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(101, 21);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Return Mtrs";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(92, 44);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(823, 69);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.Visible = false;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(673, 14);
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(55, 23);
            this.txtRefNo.TabIndex = 6;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(395, 14);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(214, 22);
            this.alstItem.TabIndex = 4;
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(946, 14);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(41, 26);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(352, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 17);
            this.label7.TabIndex = 3;
            this.label7.Text = "Item:";
            // 
            // lblMtrs
            // 
            this.lblMtrs.AutoSize = true;
            this.lblMtrs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMtrs.ForeColor = System.Drawing.Color.Purple;
            this.lblMtrs.Location = new System.Drawing.Point(734, 17);
            this.lblMtrs.Name = "lblMtrs";
            this.lblMtrs.Size = new System.Drawing.Size(39, 17);
            this.lblMtrs.TabIndex = 7;
            this.lblMtrs.Text = "Pcs:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(104, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 17);
            this.label16.TabIndex = 1;
            this.label16.Text = "Item Group:";
            // 
            // cmbgrp
            // 
            this.cmbgrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbgrp.FormattingEnabled = true;
            this.cmbgrp.Location = new System.Drawing.Point(197, 14);
            this.cmbgrp.Name = "cmbgrp";
            this.cmbgrp.Size = new System.Drawing.Size(155, 24);
            this.cmbgrp.TabIndex = 2;
            // 
            // txtPcsIn
            // 
            this.txtPcsIn.Location = new System.Drawing.Point(773, 14);
            this.txtPcsIn.Name = "txtPcsIn";
            this.txtPcsIn.Size = new System.Drawing.Size(62, 23);
            this.txtPcsIn.TabIndex = 8;
            this.txtPcsIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcsIn_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Purple;
            this.label15.Location = new System.Drawing.Point(835, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(47, 17);
            this.label15.TabIndex = 9;
            this.label15.Text = "Rate:";
            // 
            // txtrate
            // 
            this.txtrate.Location = new System.Drawing.Point(882, 14);
            this.txtrate.Name = "txtrate";
            this.txtrate.Size = new System.Drawing.Size(62, 23);
            this.txtrate.TabIndex = 10;
            this.txtrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtrate_KeyPress);
            // 
            // dgItemDetail
            // 
            this.dgItemDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgItemDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItemDetail.Location = new System.Drawing.Point(3, 44);
            this.dgItemDetail.MultiSelect = false;
            this.dgItemDetail.Name = "dgItemDetail";
            this.dgItemDetail.ReadOnly = true;
            this.dgItemDetail.RowHeadersVisible = false;
            this.dgItemDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItemDetail.Size = new System.Drawing.Size(986, 232);
            this.dgItemDetail.TabIndex = 12;
            this.dgItemDetail.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgItemDetail_UserDeletingRow);
            this.dgItemDetail.DoubleClick += new System.EventHandler(this.dgItemDetail_DoubleClick);
            this.dgItemDetail.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgItemDetail_UserDeletedRow);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(348, 18);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(96, 23);
            this.dtpDate.TabIndex = 7;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(133, 18);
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
            this.txtInvoiceNo.Location = new System.Drawing.Point(169, 18);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(64, 23);
            this.txtInvoiceNo.TabIndex = 3;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(233, 18);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.ReadOnly = true;
            this.txtSuffix.Size = new System.Drawing.Size(29, 23);
            this.txtSuffix.TabIndex = 4;
            this.txtSuffix.Text = "P1";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Enabled = false;
            this.txtPrefix.Location = new System.Drawing.Point(105, 18);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(28, 23);
            this.txtPrefix.TabIndex = 2;
            this.txtPrefix.Text = "JI";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(299, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "Date:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(7, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Job IN  No :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(447, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Worker Name:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(362, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 17);
            this.label9.TabIndex = 1;
            this.label9.Text = "Remarks:";
            this.label9.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(487, 47);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 17);
            this.label10.TabIndex = 145;
            this.label10.Text = "Process:";
            // 
            // cmbProcess
            // 
            this.cmbProcess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProcess.Enabled = false;
            this.cmbProcess.FormattingEnabled = true;
            this.cmbProcess.Location = new System.Drawing.Point(560, 44);
            this.cmbProcess.Name = "cmbProcess";
            this.cmbProcess.Size = new System.Drawing.Size(146, 24);
            this.cmbProcess.TabIndex = 12;
            // 
            // frmProcess1MSTInNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProcess1MSTInNew";
            this.Text = "frmJobWorkInNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess1MSTInNew_Load);
            this.Activated += new System.EventHandler(this.frmProcess1MSTInNew_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess1MSTInNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgitemhistory)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItemDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.TextBox txtInvSuffix;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgHistory;
        private System.Windows.Forms.Label label2;
        private ObbeNix.ObbeNixGrid alstWorker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpjobout;
        private System.Windows.Forms.TextBox txtJobOutNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgitemhistory;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblMtrs;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbgrp;
        private System.Windows.Forms.TextBox txtPcsIn;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtrate;
        private System.Windows.Forms.DataGridView dgItemDetail;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtRefNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbProcess;
    }
}
