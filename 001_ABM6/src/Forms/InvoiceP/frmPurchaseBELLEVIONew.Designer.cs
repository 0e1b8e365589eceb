// No piece of frmPurchaseBELLEVIONew holds InitializeComponent or the declarations of its controls
// and of the fields its pieces share: laid out as its twin frmPurchaseMDSNew's designer, with the
// rate typed with its taxes (txtRateNetAmt) on the line row and the rate without them (txtRate)
// beside the line amount boxes.
namespace ABM_6.Forms.InvoiceP
{
    partial class frmPurchaseBELLEVIONew
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.cmbInvType = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtRcvdAmt = new System.Windows.Forms.TextBox();
            this.lblRcvd = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.alstDesign = new ObbeNix.ObbeNix();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMain.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1000, 680);
            this.gbMain.TabIndex = 9;
            this.gbMain.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtBaleNo);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.pnlHeader);
            this.gbWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbWork.Location = new System.Drawing.Point(3, 16);
            this.gbWork.Margin = new System.Windows.Forms.Padding(0);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(772, 447);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFooter.BackgroundImage = global::ABM_6.Properties.Resources.footer;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(3, 463);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(772, 30);
            this.pnlFooter.TabIndex = 1;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintPreview.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkPrintPreview.Location = new System.Drawing.Point(28, 7);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.chkPrintPreview.TabIndex = 11;
            this.chkPrintPreview.TabStop = false;
            this.chkPrintPreview.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::ABM_6.Properties.Resources.closebutton;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnCancel.Location = new System.Drawing.Point(682, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::ABM_6.Properties.Resources.savebutton;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSave.Location = new System.Drawing.Point(593, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Location = new System.Drawing.Point(1, 356);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(990, 194);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Items";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 19);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(978, 169);
            this.dataGridView1.TabIndex = 15;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.cmbInvType);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.txtRcvdAmt);
            this.groupBox1.Controls.Add(this.lblRcvd);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtpymtdays);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtP);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.cmbsales);
            this.groupBox1.Controls.Add(this.txtTotal);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.txtPurchaseInvNo);
            this.groupBox1.Controls.Add(this.lblHeader);
            this.groupBox1.Controls.Add(this.txtSuffix);
            this.groupBox1.Controls.Add(this.txtPrefix);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.txtChallanNo);
            this.groupBox1.Controls.Add(this.dtpLrDate);
            this.groupBox1.Controls.Add(this.dtpChallanDate);
            this.groupBox1.Controls.Add(this.dtpDate);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.txtRemarks);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Location = new System.Drawing.Point(1, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(509, 294);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label30.Location = new System.Drawing.Point(352, 75);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(56, 13);
            this.label30.TabIndex = 103;
            this.label30.Text = "Bar Code";
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(421, 71);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(65, 20);
            this.txtBarCode.TabIndex = 102;
            // 
            // cmbInvType
            // 
            this.cmbInvType.FormattingEnabled = true;
            this.cmbInvType.Location = new System.Drawing.Point(421, 51);
            this.cmbInvType.Name = "cmbInvType";
            this.cmbInvType.Size = new System.Drawing.Size(65, 21);
            this.cmbInvType.TabIndex = 7;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(352, 56);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(61, 13);
            this.label28.TabIndex = 100;
            this.label28.Text = "Sale Type";
            // 
            // txtRcvdAmt
            // 
            this.txtRcvdAmt.Location = new System.Drawing.Point(421, 230);
            this.txtRcvdAmt.Name = "txtRcvdAmt";
            this.txtRcvdAmt.ReadOnly = true;
            this.txtRcvdAmt.Size = new System.Drawing.Size(84, 20);
            this.txtRcvdAmt.TabIndex = 15;
            this.txtRcvdAmt.Text = "0";
            this.txtRcvdAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRcvd
            // 
            this.lblRcvd.AutoSize = true;
            this.lblRcvd.Location = new System.Drawing.Point(352, 233);
            this.lblRcvd.Name = "lblRcvd";
            this.lblRcvd.Size = new System.Drawing.Size(32, 13);
            this.lblRcvd.TabIndex = 95;
            this.lblRcvd.Text = "Rcvd";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(237, 275);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(33, 13);
            this.label18.TabIndex = 94;
            this.label18.Text = "Days";
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.Location = new System.Drawing.Point(205, 271);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.ReadOnly = true;
            this.txtpymtdays.Size = new System.Drawing.Size(29, 20);
            this.txtpymtdays.TabIndex = 93;
            this.txtpymtdays.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(164, 275);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(30, 13);
            this.label27.TabIndex = 92;
            this.label27.Text = "Pymt";
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(452, 271);
            this.txtP.Name = "txtP";
            this.txtP.ReadOnly = true;
            this.txtP.Size = new System.Drawing.Size(54, 20);
            this.txtP.TabIndex = 91;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(66, 270);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(84, 20);
            this.txtTransport.TabIndex = 17;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 275);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(55, 13);
            this.label25.TabIndex = 86;
            this.label25.Text = "Transport";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(421, 111);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(84, 21);
            this.cmbCashCredit.TabIndex = 9;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(352, 113);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(58, 13);
            this.label40.TabIndex = 82;
            this.label40.Text = "Cash/Cred";
            // 
            // cmbsales
            // 
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(421, 31);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(84, 21);
            this.cmbsales.TabIndex = 6;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(327, 270);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(124, 20);
            this.txtTotal.TabIndex = 18;
            this.txtTotal.Text = "0";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(286, 274);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(31, 13);
            this.label24.TabIndex = 77;
            this.label24.Text = "Total";
            // 
            // txtPurchaseInvNo
            // 
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(393, 91);
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(114, 20);
            this.txtPurchaseInvNo.TabIndex = 8;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblHeader.Location = new System.Drawing.Point(165, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(110, 13);
            this.lblHeader.TabIndex = 19;
            this.lblHeader.Text = "Sale Invoice Details";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(994, 14);
            this.pnlHeader.TabIndex = 0;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(245, 31);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(28, 20);
            this.txtSuffix.TabIndex = 3;
            this.txtSuffix.Visible = false;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(212, 31);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(28, 20);
            this.txtPrefix.TabIndex = 2;
            this.txtPrefix.Visible = false;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(66, 194);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Size = new System.Drawing.Size(348, 21);
            this.alstAgent.TabIndex = 14;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 197);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 13);
            this.label11.TabIndex = 32;
            this.label11.Text = "Agent";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(313, 255);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 31;
            this.label10.Text = "Qty.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 175);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Supplier(F3)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "Remarks :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(353, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Pur. Type";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(248, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "LR : ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Chal No. :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "Inv. No. : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(351, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Date";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 261);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "S ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(226, 254);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Os.";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(66, 33);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(140, 20);
            this.txtInvoiceNo.TabIndex = 1;
            // 
            // txtInvNo
            // 
            this.txtInvNo.BackColor = System.Drawing.SystemColors.Control;
            this.txtInvNo.Location = new System.Drawing.Point(0, 0);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(41, 20);
            this.txtInvNo.TabIndex = 16;
            this.txtInvNo.Visible = false;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(277, 51);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(70, 20);
            this.txtLrNo.TabIndex = 5;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(66, 53);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Size = new System.Drawing.Size(96, 20);
            this.txtChallanNo.TabIndex = 4;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.CustomFormat = "dd-MM-yyyy";
            this.dtpLrDate.Enabled = false;
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpLrDate.Location = new System.Drawing.Point(277, 51);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Size = new System.Drawing.Size(71, 20);
            this.dtpLrDate.TabIndex = 5;
            this.dtpLrDate.Value = new System.DateTime(2013, 10, 26, 0, 0, 0, 0);
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.CustomFormat = "dd-MM-yyyy";
            this.dtpChallanDate.Enabled = false;
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpChallanDate.Location = new System.Drawing.Point(167, 53);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Size = new System.Drawing.Size(80, 20);
            this.dtpChallanDate.TabIndex = 4;
            this.dtpChallanDate.Value = new System.DateTime(2013, 10, 26, 0, 0, 0, 0);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd-MM-yyyy";
            this.dtpDate.Enabled = false;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(393, 11);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(106, 20);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.Value = new System.DateTime(2013, 10, 26, 0, 0, 0, 0);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(66, 172);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Size = new System.Drawing.Size(348, 21);
            this.alstCustomer.TabIndex = 11;
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.Color.White;
            this.txtRemarks.Location = new System.Drawing.Point(66, 152);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(348, 20);
            this.txtRemarks.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(352, 73);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 13);
            this.label16.TabIndex = 42;
            this.label16.Text = "Bale No.";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(455, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Group:";
            this.label14.Visible = false;
            // 
            // alstDesign
            // 
            this.alstDesign.Name = "alstDesign";
            this.alstDesign.Size = new System.Drawing.Size(213, 21);
            this.alstDesign.TabIndex = 3;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(497, 42);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(222, 21);
            this.cmbGroup.TabIndex = 22;
            this.cmbGroup.Visible = false;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.BackgroundImage = global::ABM_6.Properties.Resources.adddd;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Location = new System.Drawing.Point(1, 207);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(266, 28);
            this.btnAdd.TabIndex = 31;
            this.btnAdd.Text = "A&dd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtRate
            // 
            this.txtRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRate.Location = new System.Drawing.Point(182, 183);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(84, 20);
            this.txtRate.TabIndex = 28;
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label15.Location = new System.Drawing.Point(183, 161);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(84, 15);
            this.label15.TabIndex = 29;
            this.label15.Text = "Rate";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label12.Location = new System.Drawing.Point(2, 161);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(151, 16);
            this.label12.TabIndex = 33;
            this.label12.Text = "Name";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPcs
            // 
            this.txtPcs.Location = new System.Drawing.Point(92, 183);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Size = new System.Drawing.Size(49, 20);
            this.txtPcs.TabIndex = 26;
            this.txtPcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(150, 164);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 15);
            this.label22.TabIndex = 40;
            this.label22.Text = "Disc";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label22.Visible = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(90, 162);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 15);
            this.label13.TabIndex = 41;
            this.label13.Text = "Pcs";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(752, 56);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(18, 20);
            this.txtid.TabIndex = 42;
            this.txtid.Visible = false;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(252, 157);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(21, 20);
            this.txtCity.TabIndex = 24;
            this.txtCity.Visible = false;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(421, 151);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Size = new System.Drawing.Size(65, 20);
            this.txtBaleNo.TabIndex = 39;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(0, 164);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(52, 13);
            this.label19.TabIndex = 44;
            this.label19.Text = "Item(F3)";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(98, 630);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(57, 13);
            this.label20.TabIndex = 50;
            this.label20.Text = "Designs(F3)";
            // 
            // alstItem
            // 
            this.alstItem.Name = "alstItem";
            this.alstItem.Size = new System.Drawing.Size(213, 21);
            this.alstItem.TabIndex = 19;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(365, 158);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Size = new System.Drawing.Size(123, 20);
            this.txtDeliveryAt.TabIndex = 54;
            // 
            // The item entry row under the header, the tax type and tax accounts and the line amount
            // boxes under the item grid; and the handlers its pieces hold.
            // 
            this.label26 = new System.Windows.Forms.Label();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.cmbTax2 = new System.Windows.Forms.ComboBox();
            this.cmbTax1 = new System.Windows.Forms.ComboBox();
            this.cmbtaxtype = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtGodown = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtIPacking = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtMrp = new System.Windows.Forms.TextBox();
            this.txtOffer = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtTotal1 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtDiscper = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtNetAmt = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtVatPer = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtVatAmt = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtAddTaxper = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtAddTaxAmt = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtNetAt = new System.Windows.Forms.TextBox();
            this.txtRateNetAmt = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.gbWork.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label14, this.cmbGroup, this.label12, this.alstItem, this.label20, this.alstDesign, this.label26, this.txtColor,
            this.label13, this.txtPcs, this.label15, this.txtRate, this.label22, this.txtOffer, this.btnAdd,
            this.label29, this.cmbtaxtype, this.cmbTax1, this.cmbTax2,
            this.label21, this.txtGodown, this.label23, this.txtIPacking, this.label31, this.txtMrp,
            this.label32, this.txtTotal1, this.label33, this.txtDiscper, this.label34, this.txtDiscAmt, this.label35, this.txtNetAmt,
            this.label36, this.txtVatPer, this.label37, this.txtVatAmt, this.label38, this.txtAddTaxper, this.label39, this.txtAddTaxAmt,
            this.label41, this.txtNetAt, this.txtRateNetAmt, this.label42});
            this.label14.Location = new System.Drawing.Point(5, 314);
            this.cmbGroup.Location = new System.Drawing.Point(5, 330);
            this.cmbGroup.Size = new System.Drawing.Size(200, 21);
            this.label12.Location = new System.Drawing.Point(5, 314);
            this.label12.Size = new System.Drawing.Size(200, 15);
            this.label12.Text = "Item(F3)";
            this.alstItem.Location = new System.Drawing.Point(5, 330);
            this.alstItem.Size = new System.Drawing.Size(200, 21);
            this.label20.Location = new System.Drawing.Point(210, 314);
            this.alstDesign.Location = new System.Drawing.Point(210, 330);
            this.alstDesign.Size = new System.Drawing.Size(120, 21);
            this.label26.Location = new System.Drawing.Point(335, 314);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 15);
            this.label26.Text = "Colour";
            this.txtColor.Location = new System.Drawing.Point(335, 330);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(80, 20);
            this.label13.Location = new System.Drawing.Point(420, 314);
            this.txtPcs.Location = new System.Drawing.Point(420, 330);
            this.txtPcs.Size = new System.Drawing.Size(60, 20);
            this.label15.Location = new System.Drawing.Point(485, 314);
            this.txtRate.Location = new System.Drawing.Point(485, 330);
            this.txtRate.Size = new System.Drawing.Size(70, 20);
            this.label22.Location = new System.Drawing.Point(560, 314);
            this.label22.Size = new System.Drawing.Size(150, 15);
            this.label22.Text = "Remarks";
            this.label22.Visible = true;
            this.btnAdd.Location = new System.Drawing.Point(715, 326);
            this.btnAdd.Size = new System.Drawing.Size(80, 27);
            this.label29.Location = new System.Drawing.Point(5, 559);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(60, 15);
            this.label29.Text = "Tax Type";
            this.cmbtaxtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtaxtype.Location = new System.Drawing.Point(70, 556);
            this.cmbtaxtype.Name = "cmbtaxtype";
            this.cmbtaxtype.Size = new System.Drawing.Size(120, 21);
            this.cmbTax1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTax1.Location = new System.Drawing.Point(200, 556);
            this.cmbTax1.Name = "cmbTax1";
            this.cmbTax1.Size = new System.Drawing.Size(150, 21);
            this.cmbTax2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTax2.Location = new System.Drawing.Point(360, 556);
            this.cmbTax2.Name = "cmbTax2";
            this.cmbTax2.Size = new System.Drawing.Size(150, 21);
            this.alstItem.Size = new System.Drawing.Size(180, 21);
            this.label21.Location = new System.Drawing.Point(190, 314);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(60, 15);
            this.label21.Text = "Godown";
            this.txtGodown.Location = new System.Drawing.Point(190, 330);
            this.txtGodown.Name = "txtGodown";
            this.txtGodown.Size = new System.Drawing.Size(60, 20);
            this.label23.Location = new System.Drawing.Point(255, 314);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(50, 15);
            this.label23.Text = "Packing";
            this.txtIPacking.Location = new System.Drawing.Point(255, 330);
            this.txtIPacking.Name = "txtIPacking";
            this.txtIPacking.Size = new System.Drawing.Size(50, 20);
            this.label31.Location = new System.Drawing.Point(310, 314);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 15);
            this.label31.Text = "MRP";
            this.txtMrp.Location = new System.Drawing.Point(310, 330);
            this.txtMrp.Name = "txtMrp";
            this.txtMrp.Size = new System.Drawing.Size(55, 20);
            this.label26.Location = new System.Drawing.Point(370, 314);
            this.label26.Size = new System.Drawing.Size(70, 15);
            this.txtColor.Location = new System.Drawing.Point(370, 330);
            this.txtColor.Size = new System.Drawing.Size(70, 20);
            this.label13.Location = new System.Drawing.Point(445, 314);
            this.txtPcs.Location = new System.Drawing.Point(445, 330);
            this.txtPcs.Size = new System.Drawing.Size(50, 20);
            this.label15.Location = new System.Drawing.Point(500, 314);
            // the rate typed with its taxes; txtRate shows the rate without them (Calculate)
            this.txtRateNetAmt.Location = new System.Drawing.Point(500, 330);
            this.txtRateNetAmt.Name = "txtRateNetAmt";
            this.txtRateNetAmt.Size = new System.Drawing.Size(60, 20);
            this.txtRateNetAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRateNetAmt.TextChanged += new System.EventHandler(this.txtRateNetAmt_TextChanged);
            this.txtRateNetAmt.Enter += new System.EventHandler(this.txtRateNetAmt_Enter);
            this.txtRateNetAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRateNetAmt_KeyPress);
            this.label42.Location = new System.Drawing.Point(605, 580);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(60, 15);
            this.label42.Text = "Net Rate";
            this.txtRate.Location = new System.Drawing.Point(605, 596);
            this.txtRate.Size = new System.Drawing.Size(60, 20);
            this.txtRate.ReadOnly = true;
            this.label22.Location = new System.Drawing.Point(565, 314);
            this.label22.Size = new System.Drawing.Size(140, 15);
            this.label22.Text = "Offer";
            this.label22.Visible = true;
            this.txtOffer.Location = new System.Drawing.Point(565, 330);
            this.txtOffer.Name = "txtOffer";
            this.txtOffer.Size = new System.Drawing.Size(140, 20);
            this.label32.Location = new System.Drawing.Point(5, 580);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(75, 15);
            this.label32.Text = "Amount";
            this.txtTotal1.Location = new System.Drawing.Point(5, 596);
            this.txtTotal1.Name = "txtTotal1";
            this.txtTotal1.Size = new System.Drawing.Size(75, 20);
            this.label33.Location = new System.Drawing.Point(85, 580);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(45, 15);
            this.label33.Text = "Disc %";
            this.txtDiscper.Location = new System.Drawing.Point(85, 596);
            this.txtDiscper.Name = "txtDiscper";
            this.txtDiscper.Size = new System.Drawing.Size(45, 20);
            this.label34.Location = new System.Drawing.Point(135, 580);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(60, 15);
            this.label34.Text = "Disc";
            this.txtDiscAmt.Location = new System.Drawing.Point(135, 596);
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.Size = new System.Drawing.Size(60, 20);
            this.label35.Location = new System.Drawing.Point(200, 580);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(75, 15);
            this.label35.Text = "Net";
            this.txtNetAmt.Location = new System.Drawing.Point(200, 596);
            this.txtNetAmt.Name = "txtNetAmt";
            this.txtNetAmt.Size = new System.Drawing.Size(75, 20);
            this.label36.Location = new System.Drawing.Point(280, 580);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(45, 15);
            this.label36.Text = "VAT %";
            this.txtVatPer.Location = new System.Drawing.Point(280, 596);
            this.txtVatPer.Name = "txtVatPer";
            this.txtVatPer.Size = new System.Drawing.Size(45, 20);
            this.label37.Location = new System.Drawing.Point(330, 580);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(60, 15);
            this.label37.Text = "VAT";
            this.txtVatAmt.Location = new System.Drawing.Point(330, 596);
            this.txtVatAmt.Name = "txtVatAmt";
            this.txtVatAmt.Size = new System.Drawing.Size(60, 20);
            this.label38.Location = new System.Drawing.Point(395, 580);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(55, 15);
            this.label38.Text = "Add Tax %";
            this.txtAddTaxper.Location = new System.Drawing.Point(395, 596);
            this.txtAddTaxper.Name = "txtAddTaxper";
            this.txtAddTaxper.Size = new System.Drawing.Size(55, 20);
            this.label39.Location = new System.Drawing.Point(455, 580);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(60, 15);
            this.label39.Text = "Add Tax";
            this.txtAddTaxAmt.Location = new System.Drawing.Point(455, 596);
            this.txtAddTaxAmt.Name = "txtAddTaxAmt";
            this.txtAddTaxAmt.Size = new System.Drawing.Size(60, 20);
            this.label41.Location = new System.Drawing.Point(520, 580);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(80, 15);
            this.label41.Text = "Line Amount";
            this.txtNetAt.Location = new System.Drawing.Point(520, 596);
            this.txtNetAt.Name = "txtNetAt";
            this.txtNetAt.Size = new System.Drawing.Size(80, 20);
            this.txtTotal1.ReadOnly = true;
            this.txtNetAmt.ReadOnly = true;
            this.txtVatAmt.ReadOnly = true;
            this.txtAddTaxAmt.ReadOnly = true;
            this.txtNetAt.ReadOnly = true;
            this.Load += new System.EventHandler(this.frmPurchaseBELLEVIONew_Load);
            this.Activated += new System.EventHandler(this.frmPurchaseBELLEVIONew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPurchaseBELLEVIONew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPurchaseBELLEVIONew_KeyPress);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstDesign.ShowList += this.alstDesign_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            this.cmbtaxtype.SelectedIndexChanged += new System.EventHandler(this.cmbtaxtype_SelectedIndexChanged);
            this.cmbInvType.SelectedIndexChanged += new System.EventHandler(this.cmbInvType_SelectedIndexChanged);
            this.cmbTax1.SelectedIndexChanged += new System.EventHandler(this.cmbTax1_SelectedIndexChanged);
            this.cmbTax2.SelectedIndexChanged += new System.EventHandler(this.cmbTax2_SelectedIndexChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.txtBarCode.Leave += new System.EventHandler(this.txtBarCode_Leave);
                        this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.txtTotal1.TextChanged += new System.EventHandler(this.txtTotal1_TextChanged);
            this.txtDiscper.TextChanged += new System.EventHandler(this.txtDiscper_TextChanged);
            this.txtDiscper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscper_KeyPress);
            this.txtDiscAmt.TextChanged += new System.EventHandler(this.txtDiscAmt_TextChanged);
            this.txtDiscAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscAmt_KeyPress);
            this.txtNetAmt.TextChanged += new System.EventHandler(this.txtNetAmt_TextChanged);
            this.txtVatPer.TextChanged += new System.EventHandler(this.txtVatPer_TextChanged);
            this.txtVatPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVatPer_KeyPress);
            this.txtAddTaxper.TextChanged += new System.EventHandler(this.txtAddTaxper_TextChanged);
            this.txtAddTaxper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddTaxper_KeyPress);
            this.txtIPacking.Leave += new System.EventHandler(this.txtIPacking_Leave);
            this.alstCustomer.Leave += new System.EventHandler(this.alstCustomer_Leave);
            this.cmbGroup.Leave += new System.EventHandler(this.cmbGroup_Leave);
            // 
            // frmPurchaseBELLEVIONew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurchaseBELLEVIONew";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Purchase";
            this.gbMain.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private ObbeNix.ObbeNix alstDesign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;

        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtGodown;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtIPacking;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtOffer;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtRateNetAmt;
        private System.Windows.Forms.Label label42;
        #endregion
    }
}
