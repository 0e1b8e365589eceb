using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP {
    public partial class frmPurchaseReturnNewZALMEVEL : Form {
        private void InitializeComponent() {
            gbMain = new System.Windows.Forms.GroupBox();
            pnlFooter = new System.Windows.Forms.Panel();
            chkPrintPreview = new System.Windows.Forms.CheckBox();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            gbWork = new System.Windows.Forms.GroupBox();
            cmbTax2 = new System.Windows.Forms.ComboBox();
            cmbTax1 = new System.Windows.Forms.ComboBox();
            label28 = new System.Windows.Forms.Label();
            cmbInvType = new System.Windows.Forms.ComboBox();
            cmbtaxtype = new System.Windows.Forms.ComboBox();
            label29 = new System.Windows.Forms.Label();
            alstCustomer = new ObbeNix.ObbeNixGrid();
            label25 = new System.Windows.Forms.Label();
            txtTransport = new System.Windows.Forms.TextBox();
            cmbCashCredit = new System.Windows.Forms.ComboBox();
            label40 = new System.Windows.Forms.Label();
            cmbsales = new System.Windows.Forms.ComboBox();
            txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            label23 = new System.Windows.Forms.Label();
            txtDeliveryAt = new System.Windows.Forms.TextBox();
            label21 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            txtBaleNo = new System.Windows.Forms.TextBox();
            txtCity = new System.Windows.Forms.TextBox();
            txtid = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtRecAmt = new System.Windows.Forms.TextBox();
            DataGridView2 = new System.Windows.Forms.DataGridView();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            txtP = new System.Windows.Forms.TextBox();
            txtTotal = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label26 = new System.Windows.Forms.Label();
            txtCut = new System.Windows.Forms.TextBox();
            txtTrnasBaleNo = new TextBox();
            label36 = new System.Windows.Forms.Label();
            alstItem = new ObbeNix.WeldanoItemListGrid();
            cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            label17 = new System.Windows.Forms.Label();
            txtMeterQty = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            txtPcs = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            btnAdd = new System.Windows.Forms.Button();
            txtRate = new System.Windows.Forms.TextBox();
            cmbGroup = new System.Windows.Forms.ComboBox();
            label16 = new System.Windows.Forms.Label();
            txtRemarks = new System.Windows.Forms.TextBox();
            dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            dtpLrDate = new System.Windows.Forms.DateTimePicker();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            txtChallanNo = new System.Windows.Forms.TextBox();
            txtLrNo = new System.Windows.Forms.TextBox();
            txtInvNo = new System.Windows.Forms.TextBox();
            txtInvoiceNo = new System.Windows.Forms.TextBox();
            txtSuffix = new System.Windows.Forms.TextBox();
            txtPrefix = new System.Windows.Forms.TextBox();
            alstAgent = new ObbeNix.ObbeNix();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            pnlHeader = new System.Windows.Forms.Panel();
            lblHeader = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            txtItemRemarks = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            gbMain.SuspendLayout();
            pnlFooter.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            groupBox1.SuspendLayout();
            pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            gbMain.Controls.Add(gbWork);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Location = new System.Drawing.Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new System.Drawing.Size(1036, 669);
            gbMain.TabIndex = 4;
            gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(chkPrintPreview);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Controls.Add(btnSave);
            pnlFooter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            pnlFooter.Location = new System.Drawing.Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new System.Drawing.Size(1030, 43);
            pnlFooter.TabIndex = 1;
            // 
            // chkPrintPreview
            // 
            chkPrintPreview.AutoSize = true;
            chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chkPrintPreview.Location = new System.Drawing.Point(289, 3);
            chkPrintPreview.Name = "chkPrintPreview";
            chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            chkPrintPreview.TabIndex = 26;
            chkPrintPreview.Text = "Print Preview";
            chkPrintPreview.UseVisualStyleBackColor = true;
            chkPrintPreview.Visible = false;
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCancel.ForeColor = System.Drawing.Color.Purple;
            btnCancel.Location = new System.Drawing.Point(605, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(95, 35);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSave.ForeColor = System.Drawing.Color.Purple;
            btnSave.Location = new System.Drawing.Point(505, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(95, 35);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // gbWork
            // 
            gbWork.Controls.Add(cmbTax2);
            gbWork.Controls.Add(cmbTax1);
            gbWork.Controls.Add(label28);
            gbWork.Controls.Add(cmbInvType);
            gbWork.Controls.Add(cmbtaxtype);
            gbWork.Controls.Add(label29);
            gbWork.Controls.Add(alstCustomer);
            gbWork.Controls.Add(label25);
            gbWork.Controls.Add(txtTransport);
            gbWork.Controls.Add(cmbCashCredit);
            gbWork.Controls.Add(label40);
            gbWork.Controls.Add(cmbsales);
            gbWork.Controls.Add(txtPurchaseInvNo);
            gbWork.Controls.Add(label23);
            gbWork.Controls.Add(txtDeliveryAt);
            gbWork.Controls.Add(label21);
            gbWork.Controls.Add(label19);
            gbWork.Controls.Add(txtBaleNo);
            gbWork.Controls.Add(txtCity);
            gbWork.Controls.Add(txtid);
            gbWork.Controls.Add(groupBox2);
            gbWork.Controls.Add(groupBox1);
            gbWork.Controls.Add(txtRemarks);
            gbWork.Controls.Add(dtpChallanDate);
            gbWork.Controls.Add(dtpLrDate);
            gbWork.Controls.Add(dtpDate);
            gbWork.Controls.Add(txtChallanNo);
            gbWork.Controls.Add(txtLrNo);
            gbWork.Controls.Add(txtInvNo);
            gbWork.Controls.Add(txtInvoiceNo);
            gbWork.Controls.Add(txtSuffix);
            gbWork.Controls.Add(txtPrefix);
            gbWork.Controls.Add(alstAgent);
            gbWork.Controls.Add(label11);
            gbWork.Controls.Add(label10);
            gbWork.Controls.Add(label9);
            gbWork.Controls.Add(label8);
            gbWork.Controls.Add(label7);
            gbWork.Controls.Add(label6);
            gbWork.Controls.Add(label5);
            gbWork.Controls.Add(label4);
            gbWork.Controls.Add(label3);
            gbWork.Controls.Add(label2);
            gbWork.Controls.Add(label1);
            gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbWork.ForeColor = System.Drawing.Color.Maroon;
            gbWork.Location = new System.Drawing.Point(6, 34);
            gbWork.Name = "gbWork";
            gbWork.Size = new System.Drawing.Size(1010, 560);
            gbWork.TabIndex = 0;
            gbWork.TabStop = false;
            // 
            // cmbTax2
            // 
            cmbTax2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTax2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbTax2.FormattingEnabled = true;
            cmbTax2.Location = new System.Drawing.Point(811, 63);
            cmbTax2.Name = "cmbTax2";
            cmbTax2.Size = new System.Drawing.Size(186, 23);
            cmbTax2.TabIndex = 17;
            cmbTax2.SelectedIndexChanged += new System.EventHandler(cmbTax2_SelectedIndexChanged);
            // 
            // cmbTax1
            // 
            cmbTax1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTax1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbTax1.FormattingEnabled = true;
            cmbTax1.Location = new System.Drawing.Point(622, 63);
            cmbTax1.Name = "cmbTax1";
            cmbTax1.Size = new System.Drawing.Size(186, 23);
            cmbTax1.TabIndex = 16;
            cmbTax1.SelectedIndexChanged += new System.EventHandler(cmbTax1_SelectedIndexChanged);
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label28.ForeColor = System.Drawing.Color.Purple;
            label28.Location = new System.Drawing.Point(783, 15);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(63, 17);
            label28.TabIndex = 131;
            label28.Text = "Inv Type:";
            // 
            // cmbInvType
            // 
            cmbInvType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbInvType.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbInvType.FormattingEnabled = true;
            cmbInvType.Location = new System.Drawing.Point(858, 12);
            cmbInvType.Name = "cmbInvType";
            cmbInvType.Size = new System.Drawing.Size(139, 23);
            cmbInvType.TabIndex = 13;
            cmbInvType.SelectedIndexChanged += new System.EventHandler(cmbInvType_SelectedIndexChanged);
            // 
            // cmbtaxtype
            // 
            cmbtaxtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbtaxtype.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbtaxtype.FormattingEnabled = true;
            cmbtaxtype.Location = new System.Drawing.Point(622, 12);
            cmbtaxtype.Name = "cmbtaxtype";
            cmbtaxtype.Size = new System.Drawing.Size(144, 23);
            cmbtaxtype.TabIndex = 12;
            cmbtaxtype.SelectedIndexChanged += new System.EventHandler(cmbtaxtype_SelectedIndexChanged);
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label29.ForeColor = System.Drawing.Color.Purple;
            label29.Location = new System.Drawing.Point(558, 14);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(63, 17);
            label29.TabIndex = 130;
            label29.Text = "Tax Type:";
            // 
            // alstCustomer
            // 
            alstCustomer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            alstCustomer.Location = new System.Drawing.Point(125, 13);
            alstCustomer.Name = "alstCustomer";
            alstCustomer.SelId = 0;
            alstCustomer.SelText = "";
            alstCustomer.Size = new System.Drawing.Size(297, 22);
            alstCustomer.TabIndex = 0;
            alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstCustomer_SelIndexChanged);
            alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstCustomer_ShowList);
            alstCustomer.KeyPress += alstCustomer_KeyPress;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label25.ForeColor = System.Drawing.Color.Purple;
            label25.Location = new System.Drawing.Point(770, 93);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(73, 17);
            label25.TabIndex = 113;
            label25.Text = "Transaport";
            // 
            // txtTransport
            // 
            txtTransport.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtTransport.Location = new System.Drawing.Point(858, 90);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new System.Drawing.Size(139, 24);
            txtTransport.TabIndex = 19;
            txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(txtTransport_KeyDown);
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCashCredit.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new System.Drawing.Point(858, 37);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new System.Drawing.Size(139, 23);
            cmbCashCredit.TabIndex = 15;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label40.ForeColor = System.Drawing.Color.Purple;
            label40.Location = new System.Drawing.Point(766, 40);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(81, 17);
            label40.TabIndex = 112;
            label40.Text = "Cash/Credit:";
            // 
            // cmbsales
            // 
            cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbsales.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbsales.FormattingEnabled = true;
            cmbsales.Location = new System.Drawing.Point(622, 37);
            cmbsales.Name = "cmbsales";
            cmbsales.Size = new System.Drawing.Size(144, 23);
            cmbsales.TabIndex = 14;
            cmbsales.SelectedIndexChanged += new System.EventHandler(cmbsales_SelectedIndexChanged);
            // 
            // txtPurchaseInvNo
            // 
            txtPurchaseInvNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtPurchaseInvNo.Location = new System.Drawing.Point(125, 63);
            txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            txtPurchaseInvNo.Size = new System.Drawing.Size(166, 24);
            txtPurchaseInvNo.TabIndex = 6;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label23.ForeColor = System.Drawing.Color.Purple;
            label23.Location = new System.Drawing.Point(7, 64);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(108, 17);
            label23.TabIndex = 107;
            label23.Text = "Purchase Inv No:";
            // 
            // txtDeliveryAt
            // 
            txtDeliveryAt.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtDeliveryAt.Location = new System.Drawing.Point(622, 114);
            txtDeliveryAt.Name = "txtDeliveryAt";
            txtDeliveryAt.Size = new System.Drawing.Size(144, 24);
            txtDeliveryAt.TabIndex = 20;
            txtDeliveryAt.TextChanged += new System.EventHandler(txtDeliveryAt_TextChanged);
            txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(txtDeliveryAt_KeyDown);
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label21.ForeColor = System.Drawing.Color.Purple;
            label21.Location = new System.Drawing.Point(557, 41);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(64, 17);
            label21.TabIndex = 19;
            label21.Text = "Pur.  A/c :";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label19.ForeColor = System.Drawing.Color.Purple;
            label19.Location = new System.Drawing.Point(295, 66);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(66, 17);
            label19.TabIndex = 17;
            label19.Text = "Bales  No:";
            label19.Click += new System.EventHandler(label19_Click);
            // 
            // txtBaleNo
            // 
            txtBaleNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtBaleNo.Location = new System.Drawing.Point(375, 63);
            txtBaleNo.Name = "txtBaleNo";
            txtBaleNo.Size = new System.Drawing.Size(167, 24);
            txtBaleNo.TabIndex = 7;
            txtBaleNo.TextChanged += new System.EventHandler(txtBaleNo_TextChanged);
            // 
            // txtCity
            // 
            txtCity.Enabled = false;
            txtCity.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtCity.Location = new System.Drawing.Point(424, 13);
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(117, 24);
            txtCity.TabIndex = 105;
            // 
            // txtid
            // 
            txtid.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtid.Location = new System.Drawing.Point(6, 110);
            txtid.Name = "txtid";
            txtid.Size = new System.Drawing.Size(40, 24);
            txtid.TabIndex = 1;
            txtid.Visible = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtRecAmt);
            groupBox2.Controls.Add(DataGridView2);
            groupBox2.Controls.Add(dataGridView1);
            groupBox2.Controls.Add(txtP);
            groupBox2.Controls.Add(txtTotal);
            groupBox2.Location = new System.Drawing.Point(4, 193);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(1002, 363);
            groupBox2.TabIndex = 23;
            groupBox2.TabStop = false;
            // 
            // txtRecAmt
            // 
            txtRecAmt.Enabled = false;
            txtRecAmt.Location = new System.Drawing.Point(878, 256);
            txtRecAmt.Name = "txtRecAmt";
            txtRecAmt.Size = new System.Drawing.Size(101, 23);
            txtRecAmt.TabIndex = 35;
            // 
            // DataGridView2
            // 
            DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridView2.Location = new System.Drawing.Point(6, 196);
            DataGridView2.MultiSelect = false;
            DataGridView2.Name = "DataGridView2";
            DataGridView2.ReadOnly = true;
            DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            DataGridView2.Size = new System.Drawing.Size(803, 164);
            DataGridView2.TabIndex = 0;
            DataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView2_CellValueChanged);
            DataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView2_CellClick);
            DataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView2_CellEnter);
            // 
            // dataGridView1
            // 
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new System.Drawing.Point(6, 12);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(973, 183);
            dataGridView1.TabIndex = 0;
            dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dataGridView1_UserDeletingRow);
            dataGridView1.DoubleClick += new System.EventHandler(dataGridView1_DoubleClick);
            dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(dataGridView1_UserDeletedRow);
            dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            dataGridView1.CurrentCellChanged += dataGridView1_CurrentCellChanged;
            dataGridView1.CellEnter += dataGridView1_CellEnter;
            // 
            // txtP
            // 
            txtP.Enabled = false;
            txtP.Location = new System.Drawing.Point(917, 198);
            txtP.Name = "txtP";
            txtP.Size = new System.Drawing.Size(62, 23);
            txtP.TabIndex = 32;
            txtP.TextChanged += new System.EventHandler(txtP_TextChanged);
            // 
            // txtTotal
            // 
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(878, 227);
            txtTotal.Name = "txtTotal";
            txtTotal.Size = new System.Drawing.Size(101, 23);
            txtTotal.TabIndex = 33;
            txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTotal.TextChanged += new System.EventHandler(txtTotal_TextChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label26);
            groupBox1.Controls.Add(txtCut);
            groupBox1.Controls.Add(txtTrnasBaleNo);
            groupBox1.Controls.Add(label36);
            groupBox1.Controls.Add(alstItem);
            groupBox1.Controls.Add(cmbPCSMtrs);
            groupBox1.Controls.Add(label17);
            groupBox1.Controls.Add(txtMeterQty);
            groupBox1.Controls.Add(label24);
            groupBox1.Controls.Add(label22);
            groupBox1.Controls.Add(txtPcs);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(btnAdd);
            groupBox1.Controls.Add(txtRate);
            groupBox1.Controls.Add(cmbGroup);
            groupBox1.Controls.Add(label16);
            groupBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            groupBox1.ForeColor = System.Drawing.Color.IndianRed;
            groupBox1.Location = new System.Drawing.Point(4, 138);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1002, 56);
            groupBox1.TabIndex = 22;
            groupBox1.TabStop = false;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Enabled = false;
            label26.Location = new System.Drawing.Point(549, 9);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(34, 17);
            label26.TabIndex = 146;
            label26.Text = "Cuts";
            // 
            // txtCut
            // 
            txtCut.Enabled = false;
            txtCut.Location = new System.Drawing.Point(532, 29);
            txtCut.Name = "txtCut";
            txtCut.Size = new System.Drawing.Size(75, 24);
            txtCut.TabIndex = 3;
            txtCut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            txtCut.TextChanged += new System.EventHandler(txtCut_TextChanged);
            txtCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtCut_KeyPress);
            // 
            // txtTrnasBaleNo
            // 
            txtTrnasBaleNo.Location = new System.Drawing.Point(417, 29);
            txtTrnasBaleNo.Name = "txtTrnasBaleNo";
            txtTrnasBaleNo.Size = new System.Drawing.Size(114, 24);
            txtTrnasBaleNo.TabIndex = 2;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(442, 10);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(53, 17);
            label36.TabIndex = 144;
            label36.Text = "Bale No";
            // 
            // alstItem
            // 
            alstItem.Location = new System.Drawing.Point(144, 29);
            alstItem.Name = "alstItem";
            alstItem.SelGroup = "";
            alstItem.SelGroupId = 0;
            alstItem.SelId = 0;
            alstItem.SelText = "";
            alstItem.Size = new System.Drawing.Size(272, 22);
            alstItem.TabIndex = 1;
            alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(alstItem_SelIndexChanged);
            alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(alstItem_ShowList);
            // 
            // cmbPCSMtrs
            // 
            cmbPCSMtrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPCSMtrs.FormattingEnabled = true;
            cmbPCSMtrs.Location = new System.Drawing.Point(770, 29);
            cmbPCSMtrs.Name = "cmbPCSMtrs";
            cmbPCSMtrs.Size = new System.Drawing.Size(87, 23);
            cmbPCSMtrs.TabIndex = 6;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(771, 10);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(67, 17);
            label17.TabIndex = 30;
            label17.Text = "Rate Type";
            // 
            // txtMeterQty
            // 
            txtMeterQty.Location = new System.Drawing.Point(681, 29);
            txtMeterQty.Name = "txtMeterQty";
            txtMeterQty.Size = new System.Drawing.Size(89, 24);
            txtMeterQty.TabIndex = 5;
            txtMeterQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtMeterQty_KeyPress);
            txtMeterQty.Enter += new System.EventHandler(txtMeterQty_Enter);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(694, 10);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(44, 17);
            label24.TabIndex = 29;
            label24.Text = "Meter";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(30, 10);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(76, 17);
            label22.TabIndex = 0;
            label22.Text = "Item &Group";
            // 
            // txtPcs
            // 
            txtPcs.Location = new System.Drawing.Point(606, 29);
            txtPcs.Name = "txtPcs";
            txtPcs.Size = new System.Drawing.Size(75, 24);
            txtPcs.TabIndex = 4;
            txtPcs.TextChanged += new System.EventHandler(txtPcs_TextChanged);
            txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtPcs_KeyPress);
            txtPcs.Enter += new System.EventHandler(txtPcs_Enter);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(626, 10);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(27, 17);
            label15.TabIndex = 24;
            label15.Text = "Pcs";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(269, 10);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(72, 17);
            label12.TabIndex = 23;
            label12.Text = "Item Name";
            // 
            // btnAdd
            // 
            btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAdd.Location = new System.Drawing.Point(949, 27);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(44, 25);
            btnAdd.TabIndex = 8;
            btnAdd.Text = "&Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new System.EventHandler(btnAdd_Click);
            // 
            // txtRate
            // 
            txtRate.Location = new System.Drawing.Point(857, 29);
            txtRate.Name = "txtRate";
            txtRate.Size = new System.Drawing.Size(92, 24);
            txtRate.TabIndex = 7;
            txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtRate_KeyPress);
            txtRate.Enter += new System.EventHandler(txtRate_Enter);
            // 
            // cmbGroup
            // 
            cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGroup.FormattingEnabled = true;
            cmbGroup.Location = new System.Drawing.Point(3, 29);
            cmbGroup.Name = "cmbGroup";
            cmbGroup.Size = new System.Drawing.Size(140, 23);
            cmbGroup.TabIndex = 0;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(877, 10);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(35, 17);
            label16.TabIndex = 4;
            label16.Text = "Rate";
            // 
            // txtRemarks
            // 
            txtRemarks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtRemarks.Location = new System.Drawing.Point(858, 115);
            txtRemarks.Multiline = true;
            txtRemarks.Name = "txtRemarks";
            txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtRemarks.Size = new System.Drawing.Size(139, 22);
            txtRemarks.TabIndex = 21;
            // 
            // dtpChallanDate
            // 
            dtpChallanDate.CustomFormat = "dd/MM/yyyy - dddd";
            dtpChallanDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpChallanDate.Location = new System.Drawing.Point(375, 88);
            dtpChallanDate.Name = "dtpChallanDate";
            dtpChallanDate.Size = new System.Drawing.Size(167, 24);
            dtpChallanDate.TabIndex = 9;
            // 
            // dtpLrDate
            // 
            dtpLrDate.CustomFormat = "dd/MM/yyyy - dddd";
            dtpLrDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpLrDate.Location = new System.Drawing.Point(375, 114);
            dtpLrDate.Name = "dtpLrDate";
            dtpLrDate.Size = new System.Drawing.Size(167, 24);
            dtpLrDate.TabIndex = 11;
            // 
            // dtpDate
            // 
            dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            dtpDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDate.Location = new System.Drawing.Point(375, 38);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(167, 24);
            dtpDate.TabIndex = 5;
            dtpDate.ValueChanged += new System.EventHandler(dtpDate_ValueChanged);
            // 
            // txtChallanNo
            // 
            txtChallanNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtChallanNo.Location = new System.Drawing.Point(125, 88);
            txtChallanNo.Name = "txtChallanNo";
            txtChallanNo.Size = new System.Drawing.Size(166, 24);
            txtChallanNo.TabIndex = 8;
            // 
            // txtLrNo
            // 
            txtLrNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtLrNo.Location = new System.Drawing.Point(125, 114);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new System.Drawing.Size(166, 24);
            txtLrNo.TabIndex = 10;
            txtLrNo.Enter += new System.EventHandler(txtLrNo_Enter);
            // 
            // txtInvNo
            // 
            txtInvNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtInvNo.Location = new System.Drawing.Point(156, 38);
            txtInvNo.MaxLength = 5;
            txtInvNo.Name = "txtInvNo";
            txtInvNo.Size = new System.Drawing.Size(38, 24);
            txtInvNo.TabIndex = 2;
            txtInvNo.TextChanged += new System.EventHandler(txtInvNo_TextChanged);
            txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtInvNo_KeyPress);
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Enabled = false;
            txtInvoiceNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtInvoiceNo.Location = new System.Drawing.Point(197, 38);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new System.Drawing.Size(60, 24);
            txtInvoiceNo.TabIndex = 3;
            // 
            // txtSuffix
            // 
            txtSuffix.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtSuffix.Location = new System.Drawing.Point(261, 38);
            txtSuffix.Name = "txtSuffix";
            txtSuffix.ReadOnly = true;
            txtSuffix.Size = new System.Drawing.Size(30, 24);
            txtSuffix.TabIndex = 4;
            // 
            // txtPrefix
            // 
            txtPrefix.Enabled = false;
            txtPrefix.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtPrefix.Location = new System.Drawing.Point(125, 38);
            txtPrefix.Name = "txtPrefix";
            txtPrefix.Size = new System.Drawing.Size(28, 24);
            txtPrefix.TabIndex = 1;
            txtPrefix.Text = "P";
            // 
            // alstAgent
            // 
            alstAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            alstAgent.Location = new System.Drawing.Point(622, 85);
            alstAgent.Name = "alstAgent";
            alstAgent.SelId = 0;
            alstAgent.SelText = "";
            alstAgent.SelText2 = "";
            alstAgent.ShowDefault = false;
            alstAgent.Size = new System.Drawing.Size(144, 27);
            alstAgent.TabIndex = 18;
            alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(alstAgent_ShowList);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label11.ForeColor = System.Drawing.Color.Purple;
            label11.Location = new System.Drawing.Point(43, 191);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(84, 17);
            label11.TabIndex = 10;
            label11.Text = "Transport:";
            label11.Visible = false;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label10.ForeColor = System.Drawing.Color.Purple;
            label10.Location = new System.Drawing.Point(545, 117);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(76, 17);
            label10.TabIndex = 26;
            label10.Text = "Delivery At:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label9.ForeColor = System.Drawing.Color.Purple;
            label9.Location = new System.Drawing.Point(784, 116);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(63, 17);
            label9.TabIndex = 29;
            label9.Text = "Remarks:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label8.ForeColor = System.Drawing.Color.Purple;
            label8.Location = new System.Drawing.Point(574, 92);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(47, 17);
            label8.TabIndex = 15;
            label8.Text = "&Agent:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label7.ForeColor = System.Drawing.Color.Purple;
            label7.Location = new System.Drawing.Point(321, 88);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(40, 17);
            label7.TabIndex = 13;
            label7.Text = "Date:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label6.ForeColor = System.Drawing.Color.Purple;
            label6.Location = new System.Drawing.Point(321, 115);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(40, 17);
            label6.TabIndex = 9;
            label6.Text = "Date:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label5.ForeColor = System.Drawing.Color.Purple;
            label5.Location = new System.Drawing.Point(321, 40);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(40, 17);
            label5.TabIndex = 5;
            label5.Text = "Date:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.Purple;
            label4.Location = new System.Drawing.Point(37, 41);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(78, 17);
            label4.TabIndex = 3;
            label4.Text = "Invoice No :";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.Purple;
            label3.Location = new System.Drawing.Point(40, 88);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(75, 17);
            label3.TabIndex = 7;
            label3.Text = "Challan No:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.Purple;
            label2.Location = new System.Drawing.Point(61, 116);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(54, 17);
            label2.TabIndex = 11;
            label2.Text = "L.R. No:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.Purple;
            label1.Location = new System.Drawing.Point(17, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(98, 17);
            label1.TabIndex = 0;
            label1.Text = "Supplier Name:";
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Controls.Add(label13);
            pnlHeader.Controls.Add(txtItemRemarks);
            pnlHeader.Controls.Add(label14);
            pnlHeader.Location = new System.Drawing.Point(6, 13);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(1010, 25);
            pnlHeader.TabIndex = 2;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblHeader.Location = new System.Drawing.Point(414, 7);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(416, 35);
            lblHeader.TabIndex = 1;
            lblHeader.Text = "ADD NEW PURCHASE RETURN";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(286, 7);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(57, 13);
            label13.TabIndex = 27;
            label13.Text = "Design No";
            label13.Visible = false;
            // 
            // txtItemRemarks
            // 
            txtItemRemarks.Location = new System.Drawing.Point(883, 17);
            txtItemRemarks.Name = "txtItemRemarks";
            txtItemRemarks.Size = new System.Drawing.Size(87, 20);
            txtItemRemarks.TabIndex = 5;
            txtItemRemarks.Visible = false;
            txtItemRemarks.Enter += new System.EventHandler(txtItemRemarks_Enter);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(865, 17);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(49, 13);
            label14.TabIndex = 2;
            label14.Text = "Remarks";
            label14.Visible = false;
            // 
            // frmPurchaseReturnNewZALMEVEL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(pnlFooter);
            this.Controls.Add(gbMain);
            KeyPreview = true;
            this.Name = "frmPurchaseReturnNewZALMEVEL";
            this.Text = "frmPurchaseNew";
            WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(frmPurchaseReturnNewZALMEVEL_Load);
            Activated += frmPurchaseReturnNewZALMEVEL_Activated;
            FormClosed += frmPurchaseReturnNewZALMEVEL_FormClosed;
            gbMain.ResumeLayout(false);
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            gbWork.ResumeLayout(false);
            gbWork.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridView2).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            ResumeLayout(false);
        }
    }
}
