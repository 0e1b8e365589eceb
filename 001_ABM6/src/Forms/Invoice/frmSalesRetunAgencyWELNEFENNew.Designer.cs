namespace ABM_6.Forms.Invoice
{
    partial class frmSalesRetunAgencyWELNEFENNew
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbTransport = new System.Windows.Forms.ComboBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtBale = new System.Windows.Forms.TextBox();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.alstCustomer1 = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.label29 = new System.Windows.Forms.Label();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtfrom = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.pnlFooter.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 3;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(275, 10);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 5;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(487, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(387, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtTotal
            // 
            this.txtTotal.Enabled = false;
            this.txtTotal.Location = new System.Drawing.Point(879, 461);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(101, 23);
            this.txtTotal.TabIndex = 140;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(-11, 1);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 23);
            this.txtid.TabIndex = 24;
            this.txtid.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.txtBaleNo);
            this.gbMain.Controls.Add(this.label25);
            this.gbMain.Controls.Add(this.label24);
            this.gbMain.Controls.Add(this.txtNoOfBales);
            this.gbMain.Controls.Add(this.btnTransport);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbTransport);
            this.pnlHeader.Controls.Add(this.txtChallanNo);
            this.pnlHeader.Controls.Add(this.label10);
            this.pnlHeader.Controls.Add(this.dtpChallanDate);
            this.pnlHeader.Controls.Add(this.label5);
            this.pnlHeader.Controls.Add(this.alstTrasport);
            this.pnlHeader.Controls.Add(this.label17);
            this.pnlHeader.Controls.Add(this.txtOrderNo);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Controls.Add(this.dtpOrderDate);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 2;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(347, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(416, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "NEW SALES RETURN";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbTransport
            // 
            this.cmbTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbTransport.FormattingEnabled = true;
            this.cmbTransport.Location = new System.Drawing.Point(0, 3);
            this.cmbTransport.Name = "cmbTransport";
            this.cmbTransport.Size = new System.Drawing.Size(295, 10);
            this.cmbTransport.TabIndex = 16;
            this.cmbTransport.Visible = false;
            this.cmbTransport.Leave += new System.EventHandler(this.cmbTransport_Leave);
            this.cmbTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTransport_KeyPress);
            this.cmbTransport.TextChanged += new System.EventHandler(this.cmbTransport_TextChanged);
            this.cmbTransport.Click += new System.EventHandler(this.cmbTransport_Click);
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(145, 18);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Size = new System.Drawing.Size(137, 20);
            this.txtChallanNo.TabIndex = 23;
            this.txtChallanNo.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(50, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 17);
            this.label10.TabIndex = 122;
            this.label10.Text = "Challan No:";
            this.label10.Visible = false;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.Location = new System.Drawing.Point(160, 3);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Size = new System.Drawing.Size(110, 20);
            this.dtpChallanDate.TabIndex = 22;
            this.dtpChallanDate.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(45, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 17);
            this.label5.TabIndex = 107;
            this.label5.Text = "Challan Date:";
            this.label5.Visible = false;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTrasport.Location = new System.Drawing.Point(34, 4);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.SelId = 0;
            this.alstTrasport.SelText = "";
            this.alstTrasport.SelText2 = "";
            this.alstTrasport.ShowDefault = false;
            this.alstTrasport.Size = new System.Drawing.Size(299, 24);
            this.alstTrasport.TabIndex = 21;
            this.alstTrasport.Visible = false;
            this.alstTrasport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTrasport_ShowList);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Purple;
            this.label17.Location = new System.Drawing.Point(795, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 17);
            this.label17.TabIndex = 125;
            this.label17.Text = "Order No:";
            this.label17.Visible = false;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(767, 18);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(60, 20);
            this.txtOrderNo.TabIndex = 19;
            this.txtOrderNo.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(795, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 17);
            this.label6.TabIndex = 109;
            this.label6.Text = "Order Date:";
            this.label6.Visible = false;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOrderDate.Location = new System.Drawing.Point(852, 3);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Size = new System.Drawing.Size(110, 20);
            this.dtpOrderDate.TabIndex = 20;
            this.dtpOrderDate.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.label41);
            this.gbWork.Controls.Add(this.txtBale);
            this.gbWork.Controls.Add(this.txtQty);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.alstSupplier1);
            this.gbWork.Controls.Add(this.alstSupplierParty);
            this.gbWork.Controls.Add(this.alstCustomer1);
            this.gbWork.Controls.Add(this.alstCustParty);
            this.gbWork.Controls.Add(this.txtRecAmt);
            this.gbWork.Controls.Add(this.txtP);
            this.gbWork.Controls.Add(this.DataGridView2);
            this.gbWork.Controls.Add(this.txtTotal);
            this.gbWork.Controls.Add(this.label29);
            this.gbWork.Controls.Add(this.txtCommPer);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.txtfrom);
            this.gbWork.Controls.Add(this.label28);
            this.gbWork.Controls.Add(this.txtprifix);
            this.gbWork.Controls.Add(this.label27);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.cmbStation);
            this.gbWork.Controls.Add(this.label26);
            this.gbWork.Controls.Add(this.txtCustRefNo);
            this.gbWork.Controls.Add(this.label19);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.label21);
            this.gbWork.Controls.Add(this.dtpInvoiceDate);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.dtpEntryDate);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(97, 140);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(137, 23);
            this.txtCity.TabIndex = 127;
            this.txtCity.Visible = false;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(567, 307);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(97, 23);
            this.txtRate.TabIndex = 19;
            this.txtRate.Text = "1.00";
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label41.Location = new System.Drawing.Point(251, 309);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(73, 17);
            this.label41.TabIndex = 153;
            this.label41.Text = "No Of Bale:";
            // 
            // txtBale
            // 
            this.txtBale.Location = new System.Drawing.Point(327, 307);
            this.txtBale.Name = "txtBale";
            this.txtBale.Size = new System.Drawing.Size(45, 23);
            this.txtBale.TabIndex = 17;
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(443, 307);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(57, 23);
            this.txtQty.TabIndex = 18;
            this.txtQty.Text = "1.00";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(380, 309);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 17);
            this.label15.TabIndex = 152;
            this.label15.Text = "TotalPcs";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(504, 310);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 17);
            this.label16.TabIndex = 148;
            this.label16.Text = "TotalAmt";
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Location = new System.Drawing.Point(327, 138);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.SelId = 0;
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.Size = new System.Drawing.Size(337, 22);
            this.alstSupplier1.TabIndex = 6;
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier1_ShowList);
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Location = new System.Drawing.Point(327, 112);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.Size = new System.Drawing.Size(337, 22);
            this.alstSupplierParty.TabIndex = 5;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            // 
            // alstCustomer1
            // 
            this.alstCustomer1.Location = new System.Drawing.Point(327, 85);
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.SelId = 0;
            this.alstCustomer1.SelText = "";
            this.alstCustomer1.Size = new System.Drawing.Size(337, 22);
            this.alstCustomer1.TabIndex = 4;
            this.alstCustomer1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer1_SelIndexChanged);
            this.alstCustomer1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer1_ShowList);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(327, 58);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(337, 22);
            this.alstCustParty.TabIndex = 3;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Enabled = false;
            this.txtRecAmt.Location = new System.Drawing.Point(879, 490);
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.Size = new System.Drawing.Size(101, 23);
            this.txtRecAmt.TabIndex = 147;
            this.txtRecAmt.TextChanged += new System.EventHandler(this.txtRecAmt_TextChanged);
            // 
            // txtP
            // 
            this.txtP.Enabled = false;
            this.txtP.Location = new System.Drawing.Point(918, 432);
            this.txtP.Name = "txtP";
            this.txtP.Size = new System.Drawing.Size(62, 23);
            this.txtP.TabIndex = 145;
            this.txtP.TextChanged += new System.EventHandler(this.txtP_TextChanged);
            // 
            // DataGridView2
            // 
            this.DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView2.Location = new System.Drawing.Point(21, 371);
            this.DataGridView2.MultiSelect = false;
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.ReadOnly = true;
            this.DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView2.Size = new System.Drawing.Size(832, 186);
            this.DataGridView2.TabIndex = 21;
            this.DataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellValueChanged);
            this.DataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellClick);
            this.DataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellEnter);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label29.ForeColor = System.Drawing.Color.Purple;
            this.label29.Location = new System.Drawing.Point(666, 140);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(49, 17);
            this.label29.TabIndex = 143;
            this.label29.Text = "Comm:";
            // 
            // txtCommPer
            // 
            this.txtCommPer.Location = new System.Drawing.Point(723, 139);
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.Size = new System.Drawing.Size(47, 23);
            this.txtCommPer.TabIndex = 7;
            this.txtCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommPer_KeyPress);
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(517, 279);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Size = new System.Drawing.Size(147, 23);
            this.txtDeliveryAt.TabIndex = 16;
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            // 
            // txtfrom
            // 
            this.txtfrom.Location = new System.Drawing.Point(327, 278);
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Size = new System.Drawing.Size(146, 23);
            this.txtfrom.TabIndex = 15;
            this.txtfrom.TextChanged += new System.EventHandler(this.txtfrom_TextChanged);
            this.txtfrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfrom_KeyDown);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label28.ForeColor = System.Drawing.Color.Purple;
            this.label28.Location = new System.Drawing.Point(282, 281);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(42, 17);
            this.label28.TabIndex = 140;
            this.label28.Text = "From:";
            // 
            // txtprifix
            // 
            this.txtprifix.Location = new System.Drawing.Point(370, 29);
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.Size = new System.Drawing.Size(36, 23);
            this.txtprifix.TabIndex = 138;
            this.txtprifix.TextChanged += new System.EventHandler(this.txtprifix_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label27.ForeColor = System.Drawing.Color.Purple;
            this.label27.Location = new System.Drawing.Point(489, 281);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 17);
            this.label27.TabIndex = 139;
            this.label27.Text = "To :";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(327, 251);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(147, 23);
            this.txtTransport.TabIndex = 13;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // cmbStation
            // 
            this.cmbStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStation.FormattingEnabled = true;
            this.cmbStation.Location = new System.Drawing.Point(580, 251);
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Size = new System.Drawing.Size(84, 24);
            this.cmbStation.TabIndex = 14;
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label26.ForeColor = System.Drawing.Color.Purple;
            this.label26.Location = new System.Drawing.Point(489, 254);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(58, 17);
            this.label26.TabIndex = 137;
            this.label26.Text = "&Station :";
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(327, 194);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Size = new System.Drawing.Size(147, 23);
            this.txtCustRefNo.TabIndex = 9;
            this.txtCustRefNo.TextChanged += new System.EventHandler(this.txtCustRefNo_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Purple;
            this.label19.Location = new System.Drawing.Point(249, 197);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(75, 17);
            this.label19.TabIndex = 133;
            this.label19.Text = "Invoice No:";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(327, 29);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(41, 23);
            this.txtInvNo.TabIndex = 0;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(260, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(64, 17);
            this.label22.TabIndex = 131;
            this.label22.Text = "Entry No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(409, 30);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(79, 23);
            this.txtInvoiceNo.TabIndex = 1;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(489, 193);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(86, 17);
            this.label21.TabIndex = 129;
            this.label21.Text = "Invoice Date:";
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInvoiceDate.Location = new System.Drawing.Point(580, 194);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Size = new System.Drawing.Size(84, 23);
            this.dtpInvoiceDate.TabIndex = 10;
            this.dtpInvoiceDate.ValueChanged += new System.EventHandler(this.dtpInvoiceDate_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(489, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 17);
            this.label20.TabIndex = 127;
            this.label20.Text = "Entry Date:";
            // 
            // dtpEntryDate
            // 
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Location = new System.Drawing.Point(580, 28);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Size = new System.Drawing.Size(84, 23);
            this.dtpEntryDate.TabIndex = 2;
            this.dtpEntryDate.ValueChanged += new System.EventHandler(this.dtpEntryDate_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Purple;
            this.label18.Location = new System.Drawing.Point(232, 139);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(92, 17);
            this.label18.TabIndex = 118;
            this.label18.Text = "Invoice Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(230, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 116;
            this.label4.Text = "Supplier Main:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(232, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 114;
            this.label3.Text = "Invoice Name:";
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.Location = new System.Drawing.Point(580, 223);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Size = new System.Drawing.Size(84, 23);
            this.dtpLrDate.TabIndex = 12;
            this.dtpLrDate.ValueChanged += new System.EventHandler(this.dtpLrDate_ValueChanged);
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(327, 223);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(147, 23);
            this.txtLrNo.TabIndex = 11;
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(489, 223);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 17);
            this.label7.TabIndex = 113;
            this.label7.Text = "L.R Date:";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(270, 224);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 110;
            this.label2.Text = "&L.R. No:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(327, 338);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(337, 23);
            this.txtRemarks.TabIndex = 20;
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(327, 160);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(337, 28);
            this.alstAgent.TabIndex = 8;
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(254, 254);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 17);
            this.label11.TabIndex = 10;
            this.label11.Text = "Transport:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(261, 341);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 17);
            this.label9.TabIndex = 8;
            this.label9.Text = "Remarks:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(240, 166);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 17);
            this.label8.TabIndex = 7;
            this.label8.Text = "Agent Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(222, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer Main:";
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(238, -5);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Size = new System.Drawing.Size(137, 20);
            this.txtBaleNo.TabIndex = 17;
            this.txtBaleNo.Visible = false;
            this.txtBaleNo.TextChanged += new System.EventHandler(this.txtBaleNo_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Purple;
            this.label25.Location = new System.Drawing.Point(159, -6);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(75, 17);
            this.label25.TabIndex = 134;
            this.label25.Text = "Bale No :";
            this.label25.Visible = false;
            this.label25.Click += new System.EventHandler(this.label25_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Purple;
            this.label24.Location = new System.Drawing.Point(383, -2);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(110, 17);
            this.label24.TabIndex = 18;
            this.label24.Text = "No. Of Bales :";
            this.label24.Visible = false;
            // 
            // txtNoOfBales
            // 
            this.txtNoOfBales.Location = new System.Drawing.Point(501, -13);
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Size = new System.Drawing.Size(109, 20);
            this.txtNoOfBales.TabIndex = 17;
            this.txtNoOfBales.Visible = false;
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(923, 0);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(39, 24);
            this.btnTransport.TabIndex = 13;
            this.btnTransport.Text = "::";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // 
            // frmSalesRetunAgencyWELNEFENNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSalesRetunAgencyWELNEFENNew";
            this.ShowInTaskbar = false;
            this.Text = "\\";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesRetunAgencyWELNEFENNew_Load);
            this.Activated += new System.EventHandler(this.frmSalesRetunAgencyWELNEFENNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesRetunAgencyWELNEFENNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesRetunAgencyWELNEFENNew_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtRemarks;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtBale;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCity;
    }
}
