namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceAgencyWELNEFENNew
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
            this.txtQty = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbTransport = new System.Windows.Forms.ComboBox();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtmRndOff = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtigstAmt = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtsgstAmt = new System.Windows.Forms.TextBox();
            this.txtcgstAmt = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtTaxableAmt = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.txtBale = new System.Windows.Forms.TextBox();
            this.alstCustomer1 = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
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
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFreightCharge = new System.Windows.Forms.TextBox();
            this.pnlFooter.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtQty
            // 
            this.txtQty.Location = new System.Drawing.Point(460, 325);
            this.txtQty.MaxLength = 15;
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new System.Drawing.Size(57, 24);
            this.txtQty.TabIndex = 20;
            this.txtQty.Text = "1.00";
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            this.txtQty.Enter += new System.EventHandler(this.txtQty_Enter);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(398, 327);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 17);
            this.label15.TabIndex = 24;
            this.label15.Text = "TotalPcs";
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
            this.chkPrintPreview.Location = new System.Drawing.Point(295, 10);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 5;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(511, 7);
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
            this.btnSave.Location = new System.Drawing.Point(411, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(524, 477);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 17);
            this.label16.TabIndex = 4;
            this.label16.Text = "TotalAmt";
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(369, -3);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 20);
            this.txtid.TabIndex = 24;
            this.txtid.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.label24);
            this.gbMain.Controls.Add(this.txtNoOfBales);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbTransport);
            this.pnlHeader.Controls.Add(this.alstTrasport);
            this.pnlHeader.Controls.Add(this.txtChallanNo);
            this.pnlHeader.Controls.Add(this.label5);
            this.pnlHeader.Controls.Add(this.dtpChallanDate);
            this.pnlHeader.Controls.Add(this.label10);
            this.pnlHeader.Controls.Add(this.dtpOrderDate);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Controls.Add(this.txtOrderNo);
            this.pnlHeader.Controls.Add(this.label17);
            this.pnlHeader.Controls.Add(this.btnTransport);
            this.pnlHeader.Controls.Add(this.txtid);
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
            this.lblHeader.Text = "NEW INVOICE";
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
            // 
            // alstTrasport
            // 
            this.alstTrasport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTrasport.Location = new System.Drawing.Point(659, 17);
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
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(67, 17);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Size = new System.Drawing.Size(137, 20);
            this.txtChallanNo.TabIndex = 23;
            this.txtChallanNo.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(217, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 17);
            this.label5.TabIndex = 107;
            this.label5.Text = "Challan Date:";
            this.label5.Visible = false;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.Location = new System.Drawing.Point(332, 18);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Size = new System.Drawing.Size(110, 20);
            this.dtpChallanDate.TabIndex = 22;
            this.dtpChallanDate.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(-28, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 17);
            this.label10.TabIndex = 122;
            this.label10.Text = "Challan No:";
            this.label10.Visible = false;
            // 
            // dtpOrderDate
            // 
            this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOrderDate.Location = new System.Drawing.Point(864, 3);
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Size = new System.Drawing.Size(110, 20);
            this.dtpOrderDate.TabIndex = 20;
            this.dtpOrderDate.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(783, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 17);
            this.label6.TabIndex = 109;
            this.label6.Text = "Order Date:";
            this.label6.Visible = false;
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.Location = new System.Drawing.Point(784, 2);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(60, 20);
            this.txtOrderNo.TabIndex = 19;
            this.txtOrderNo.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Purple;
            this.label17.Location = new System.Drawing.Point(734, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 17);
            this.label17.TabIndex = 125;
            this.label17.Text = "Order No:";
            this.label17.Visible = false;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(941, 22);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(39, 24);
            this.btnTransport.TabIndex = 13;
            this.btnTransport.Text = "::";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.txtFreightCharge);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.txtmRndOff);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.txtTotalGST);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtigstAmt);
            this.gbWork.Controls.Add(this.label46);
            this.gbWork.Controls.Add(this.label45);
            this.gbWork.Controls.Add(this.txtsgstAmt);
            this.gbWork.Controls.Add(this.txtcgstAmt);
            this.gbWork.Controls.Add(this.label37);
            this.gbWork.Controls.Add(this.txtTaxableAmt);
            this.gbWork.Controls.Add(this.label29);
            this.gbWork.Controls.Add(this.txtCommPer);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.dtpLrDate);
            this.gbWork.Controls.Add(this.alstSupplier1);
            this.gbWork.Controls.Add(this.txtRate);
            this.gbWork.Controls.Add(this.label41);
            this.gbWork.Controls.Add(this.alstSupplierParty);
            this.gbWork.Controls.Add(this.txtBale);
            this.gbWork.Controls.Add(this.alstCustomer1);
            this.gbWork.Controls.Add(this.txtQty);
            this.gbWork.Controls.Add(this.alstCustParty);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.label16);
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
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.alstAgent);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(493, 418);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 17);
            this.label13.TabIndex = 166;
            this.label13.Text = "Freight Charge";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // txtmRndOff
            // 
            this.txtmRndOff.Location = new System.Drawing.Point(589, 443);
            this.txtmRndOff.MaxLength = 15;
            this.txtmRndOff.Name = "txtmRndOff";
            this.txtmRndOff.Size = new System.Drawing.Size(97, 24);
            this.txtmRndOff.TabIndex = 28;
            this.txtmRndOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtmRndOff.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtmRndOff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtmRndOff_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(521, 389);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 17);
            this.label12.TabIndex = 165;
            this.label12.Text = "Total GST";
            // 
            // txtTotalGST
            // 
            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(589, 385);
            this.txtTotalGST.MaxLength = 15;
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.ReadOnly = true;
            this.txtTotalGST.Size = new System.Drawing.Size(97, 24);
            this.txtTotalGST.TabIndex = 26;
            this.txtTotalGST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalGST.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(520, 358);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 17);
            this.label30.TabIndex = 164;
            this.label30.Text = "IGST Amt:";
            // 
            // txtigstAmt
            // 
            this.txtigstAmt.Location = new System.Drawing.Point(590, 355);
            this.txtigstAmt.MaxLength = 15;
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Size = new System.Drawing.Size(97, 24);
            this.txtigstAmt.TabIndex = 25;
            this.txtigstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtigstAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtigstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtigstAmt_KeyPress);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(395, 358);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(65, 17);
            this.label46.TabIndex = 163;
            this.label46.Text = "SGST Amt";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(261, 358);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(69, 17);
            this.label45.TabIndex = 162;
            this.label45.Text = "CGST Amt:";
            // 
            // txtsgstAmt
            // 
            this.txtsgstAmt.Location = new System.Drawing.Point(459, 355);
            this.txtsgstAmt.MaxLength = 15;
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Size = new System.Drawing.Size(59, 24);
            this.txtsgstAmt.TabIndex = 24;
            this.txtsgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtsgstAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtsgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstAmt_KeyPress);
            // 
            // txtcgstAmt
            // 
            this.txtcgstAmt.Location = new System.Drawing.Point(335, 355);
            this.txtcgstAmt.MaxLength = 15;
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Size = new System.Drawing.Size(59, 24);
            this.txtcgstAmt.TabIndex = 23;
            this.txtcgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtcgstAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtcgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstAmt_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(530, 329);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(56, 17);
            this.label37.TabIndex = 20;
            this.label37.Text = "Taxable:";
            // 
            // txtTaxableAmt
            // 
            this.txtTaxableAmt.Location = new System.Drawing.Point(590, 325);
            this.txtTaxableAmt.MaxLength = 15;
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Size = new System.Drawing.Size(97, 24);
            this.txtTaxableAmt.TabIndex = 22;
            this.txtTaxableAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxableAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtTaxableAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxableAmt_KeyPress);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label29.ForeColor = System.Drawing.Color.Purple;
            this.label29.Location = new System.Drawing.Point(688, 146);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(49, 17);
            this.label29.TabIndex = 145;
            this.label29.Text = "Comm:";
            this.label29.Visible = false;
            // 
            // txtCommPer
            // 
            this.txtCommPer.Location = new System.Drawing.Point(739, 144);
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.Size = new System.Drawing.Size(51, 24);
            this.txtCommPer.TabIndex = 9;
            this.txtCommPer.Visible = false;
            this.txtCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommPer_KeyPress);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(777, 56);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(137, 24);
            this.txtCity.TabIndex = 126;
            this.txtCity.Visible = false;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.Location = new System.Drawing.Point(589, 239);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Size = new System.Drawing.Size(97, 24);
            this.dtpLrDate.TabIndex = 14;
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Location = new System.Drawing.Point(334, 144);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.SelId = 0;
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.Size = new System.Drawing.Size(353, 22);
            this.alstSupplier1.TabIndex = 8;
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier1_ShowList);
            // 
            // txtRate
            // 
            this.txtRate.Enabled = false;
            this.txtRate.Location = new System.Drawing.Point(590, 473);
            this.txtRate.MaxLength = 15;
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(97, 24);
            this.txtRate.TabIndex = 29;
            this.txtRate.Text = "1.00";
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label41.Location = new System.Drawing.Point(257, 328);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(73, 17);
            this.label41.TabIndex = 140;
            this.label41.Text = "No Of Bale:";
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Location = new System.Drawing.Point(334, 114);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.Size = new System.Drawing.Size(353, 22);
            this.alstSupplierParty.TabIndex = 7;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            // 
            // txtBale
            // 
            this.txtBale.Location = new System.Drawing.Point(334, 325);
            this.txtBale.MaxLength = 15;
            this.txtBale.Name = "txtBale";
            this.txtBale.Size = new System.Drawing.Size(57, 24);
            this.txtBale.TabIndex = 19;
            this.txtBale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBale_KeyPress);
            // 
            // alstCustomer1
            // 
            this.alstCustomer1.Location = new System.Drawing.Point(334, 84);
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.SelId = 0;
            this.alstCustomer1.SelText = "";
            this.alstCustomer1.Size = new System.Drawing.Size(353, 22);
            this.alstCustomer1.TabIndex = 6;
            this.alstCustomer1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer1_SelIndexChanged);
            this.alstCustomer1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer1_ShowList);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(334, 54);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(353, 22);
            this.alstCustParty.TabIndex = 5;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(589, 296);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Size = new System.Drawing.Size(97, 24);
            this.txtDeliveryAt.TabIndex = 18;
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            // 
            // txtfrom
            // 
            this.txtfrom.Location = new System.Drawing.Point(334, 296);
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Size = new System.Drawing.Size(183, 24);
            this.txtfrom.TabIndex = 17;
            this.txtfrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfrom_KeyDown);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label28.ForeColor = System.Drawing.Color.Purple;
            this.label28.Location = new System.Drawing.Point(523, 299);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(26, 17);
            this.label28.TabIndex = 140;
            this.label28.Text = "To:";
            // 
            // txtprifix
            // 
            this.txtprifix.Location = new System.Drawing.Point(385, 23);
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.Size = new System.Drawing.Size(32, 24);
            this.txtprifix.TabIndex = 2;
            this.txtprifix.TextChanged += new System.EventHandler(this.txtprifix_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label27.ForeColor = System.Drawing.Color.Purple;
            this.label27.Location = new System.Drawing.Point(285, 299);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(45, 17);
            this.label27.TabIndex = 139;
            this.label27.Text = "From :";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(334, 265);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(183, 24);
            this.txtTransport.TabIndex = 15;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // cmbStation
            // 
            this.cmbStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStation.FormattingEnabled = true;
            this.cmbStation.Location = new System.Drawing.Point(589, 265);
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Size = new System.Drawing.Size(97, 23);
            this.cmbStation.TabIndex = 16;
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label26.ForeColor = System.Drawing.Color.Purple;
            this.label26.Location = new System.Drawing.Point(523, 268);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(58, 17);
            this.label26.TabIndex = 137;
            this.label26.Text = "Station :";
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.Location = new System.Drawing.Point(334, 208);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Size = new System.Drawing.Size(183, 24);
            this.txtCustRefNo.TabIndex = 11;
            this.txtCustRefNo.TextChanged += new System.EventHandler(this.txtCustRefNo_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Purple;
            this.label19.Location = new System.Drawing.Point(255, 210);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(75, 17);
            this.label19.TabIndex = 133;
            this.label19.Text = "Invoice No:";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(334, 23);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(51, 24);
            this.txtInvNo.TabIndex = 1;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(266, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(64, 17);
            this.label22.TabIndex = 131;
            this.label22.Text = "Entry No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(417, 23);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(98, 24);
            this.txtInvoiceNo.TabIndex = 3;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(523, 211);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(40, 17);
            this.label21.TabIndex = 129;
            this.label21.Text = "Date:";
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInvoiceDate.Location = new System.Drawing.Point(589, 208);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Size = new System.Drawing.Size(97, 24);
            this.dtpInvoiceDate.TabIndex = 12;
            this.dtpInvoiceDate.ValueChanged += new System.EventHandler(this.dtpInvoiceDate_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(519, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 17);
            this.label20.TabIndex = 127;
            this.label20.Text = "Date:";
            // 
            // dtpEntryDate
            // 
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Location = new System.Drawing.Point(565, 23);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Size = new System.Drawing.Size(121, 24);
            this.dtpEntryDate.TabIndex = 4;
            this.dtpEntryDate.ValueChanged += new System.EventHandler(this.dtpEntryDate_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Purple;
            this.label18.Location = new System.Drawing.Point(238, 145);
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
            this.label4.Location = new System.Drawing.Point(236, 116);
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
            this.label3.Location = new System.Drawing.Point(238, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 17);
            this.label3.TabIndex = 114;
            this.label3.Text = "Invoice Name:";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(334, 239);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(183, 24);
            this.txtLrNo.TabIndex = 13;
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(523, 241);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 17);
            this.label7.TabIndex = 113;
            this.label7.Text = "Date:";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(276, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 110;
            this.label2.Text = "L.R. No:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(333, 503);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemarks.Size = new System.Drawing.Size(353, 50);
            this.txtRemarks.TabIndex = 30;
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(334, 174);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(353, 26);
            this.alstAgent.TabIndex = 10;
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(260, 267);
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
            this.label9.Location = new System.Drawing.Point(266, 486);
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
            this.label8.Location = new System.Drawing.Point(246, 179);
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
            this.label1.Location = new System.Drawing.Point(228, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer Main:";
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
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(531, 450);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "Rnd.Off";
            // 
            // txtFreightCharge
            // 
            this.txtFreightCharge.Location = new System.Drawing.Point(589, 415);
            this.txtFreightCharge.MaxLength = 15;
            this.txtFreightCharge.Name = "txtFreightCharge";
            this.txtFreightCharge.Size = new System.Drawing.Size(97, 24);
            this.txtFreightCharge.TabIndex = 27;
            this.txtFreightCharge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFreightCharge.TextChanged += new System.EventHandler(this.txtFreightCharge_TextChanged);
            this.txtFreightCharge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFreightCharge_KeyPress);
            // 
            // frmInvoiceAgencyWELNEFENNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmInvoiceAgencyWELNEFENNew";
            this.ShowInTaskbar = false;
            this.Text = "\\";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmInvoiceAgencyWELNEFENNew_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceAgencyWELNEFENNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceAgencyWELNEFENNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceAgencyWELNEFENNew_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label16;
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
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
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
        private System.Windows.Forms.ComboBox cmbTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtBale;
        private System.Windows.Forms.Label label41;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtmRndOff;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtFreightCharge;
    }
}
