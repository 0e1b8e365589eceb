namespace ABM_6.Forms.Voucher
{
    partial class frmReceiptBRIBERIONew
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
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBillRemarks = new System.Windows.Forms.TextBox();
            this.alstSupp = new ObbeNix.ObbeNixGrid();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCashAmt = new System.Windows.Forms.TextBox();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.cmbCash = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBank = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAmt7 = new System.Windows.Forms.TextBox();
            this.txtAmt6 = new System.Windows.Forms.TextBox();
            this.txtAmt5 = new System.Windows.Forms.TextBox();
            this.alstAccount7 = new ObbeNix.ObbeNix();
            this.alstAccount6 = new ObbeNix.ObbeNix();
            this.alstAccount5 = new ObbeNix.ObbeNix();
            this.lblAccount7 = new System.Windows.Forms.Label();
            this.lblAccount6 = new System.Windows.Forms.Label();
            this.lblAccount5 = new System.Windows.Forms.Label();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtAmt4 = new System.Windows.Forms.TextBox();
            this.txtAmt3 = new System.Windows.Forms.TextBox();
            this.txtAmt2 = new System.Windows.Forms.TextBox();
            this.lblAccount3 = new System.Windows.Forms.Label();
            this.lblAccount2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.alstAccount4 = new ObbeNix.ObbeNix();
            this.alstAccount3 = new ObbeNix.ObbeNix();
            this.alstAccount2 = new ObbeNix.ObbeNix();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblAccount4 = new System.Windows.Forms.Label();
            this.txtPymtClsgBal = new System.Windows.Forms.TextBox();
            this.txtExpcClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBankAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAccName = new System.Windows.Forms.ComboBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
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
            this.pnlFooter.TabIndex = 1;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(344, 13);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(598, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(498, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 15);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(342, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(366, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "RECEIPT   NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtBillRemarks);
            this.gbWork.Controls.Add(this.alstSupp);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtCashAmt);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.cmbCash);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.btnBank);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtAmt7);
            this.gbWork.Controls.Add(this.txtAmt6);
            this.gbWork.Controls.Add(this.txtAmt5);
            this.gbWork.Controls.Add(this.alstAccount7);
            this.gbWork.Controls.Add(this.alstAccount6);
            this.gbWork.Controls.Add(this.alstAccount5);
            this.gbWork.Controls.Add(this.lblAccount7);
            this.gbWork.Controls.Add(this.lblAccount6);
            this.gbWork.Controls.Add(this.lblAccount5);
            this.gbWork.Controls.Add(this.txtTotalAmount);
            this.gbWork.Controls.Add(this.textBox1);
            this.gbWork.Controls.Add(this.textBox2);
            this.gbWork.Controls.Add(this.txtAmt4);
            this.gbWork.Controls.Add(this.txtAmt3);
            this.gbWork.Controls.Add(this.txtAmt2);
            this.gbWork.Controls.Add(this.lblAccount3);
            this.gbWork.Controls.Add(this.lblAccount2);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.alstAccount4);
            this.gbWork.Controls.Add(this.alstAccount3);
            this.gbWork.Controls.Add(this.alstAccount2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbBank);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblAccount4);
            this.gbWork.Controls.Add(this.txtPymtClsgBal);
            this.gbWork.Controls.Add(this.txtExpcClsgBal);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtBankAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.cmbAccName);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(230, 400);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 17);
            this.label7.TabIndex = 61;
            this.label7.Text = "Bill Remarks :";
            // 
            // txtBillRemarks
            // 
            this.txtBillRemarks.Location = new System.Drawing.Point(368, 397);
            this.txtBillRemarks.Multiline = true;
            this.txtBillRemarks.Name = "txtBillRemarks";
            this.txtBillRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBillRemarks.Size = new System.Drawing.Size(413, 59);
            this.txtBillRemarks.TabIndex = 19;
            // 
            // alstSupp
            // 
            this.alstSupp.Location = new System.Drawing.Point(368, 100);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.SelId = 0;
            this.alstSupp.SelText = "";
            this.alstSupp.Size = new System.Drawing.Size(295, 22);
            this.alstSupp.TabIndex = 7;
            this.alstSupp.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupp_SelIndexChanged);
            this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(367, 72);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(295, 22);
            this.alstCustomer.TabIndex = 6;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label8.Location = new System.Drawing.Point(811, 267);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 17);
            this.label8.TabIndex = 55;
            this.label8.Text = "Bank Date:";
            this.label8.Visible = false;
            // 
            // txtCashAmt
            // 
            this.txtCashAmt.Location = new System.Drawing.Point(680, 155);
            this.txtCashAmt.Name = "txtCashAmt";
            this.txtCashAmt.Size = new System.Drawing.Size(99, 24);
            this.txtCashAmt.TabIndex = 10;
            this.txtCashAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCashAmt.TextChanged += new System.EventHandler(this.txtCashAmt_TextChanged);
            this.txtCashAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCashAmt_KeyPress);
            // 
            // dtpbankdate
            // 
            this.dtpbankdate.Checked = false;
            this.dtpbankdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpbankdate.CustomFormat = "dd/MM/yyyy";
            this.dtpbankdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbankdate.Location = new System.Drawing.Point(892, 263);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 54;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // cmbCash
            // 
            this.cmbCash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCash.FormattingEnabled = true;
            this.cmbCash.Location = new System.Drawing.Point(368, 156);
            this.cmbCash.Name = "cmbCash";
            this.cmbCash.Size = new System.Drawing.Size(297, 23);
            this.cmbCash.TabIndex = 46;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(230, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 32;
            this.label6.Text = "Cash:";
            // 
            // btnBank
            // 
            this.btnBank.Location = new System.Drawing.Point(610, 125);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(55, 27);
            this.btnBank.TabIndex = 8;
            this.btnBank.Text = "::";
            this.btnBank.UseVisualStyleBackColor = true;
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(230, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Supplier A/C Name:";
            // 
            // txtAmt7
            // 
            this.txtAmt7.Location = new System.Drawing.Point(680, 320);
            this.txtAmt7.Name = "txtAmt7";
            this.txtAmt7.Size = new System.Drawing.Size(99, 24);
            this.txtAmt7.TabIndex = 16;
            this.txtAmt7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt7.TextChanged += new System.EventHandler(this.txtamt7_TextChanged);
            this.txtAmt7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt7_KeyPress);
            // 
            // txtAmt6
            // 
            this.txtAmt6.Location = new System.Drawing.Point(680, 293);
            this.txtAmt6.Name = "txtAmt6";
            this.txtAmt6.Size = new System.Drawing.Size(99, 24);
            this.txtAmt6.TabIndex = 15;
            this.txtAmt6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt6.TextChanged += new System.EventHandler(this.txtamt6_TextChanged);
            this.txtAmt6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt6_KeyPress);
            // 
            // txtAmt5
            // 
            this.txtAmt5.Location = new System.Drawing.Point(680, 266);
            this.txtAmt5.Name = "txtAmt5";
            this.txtAmt5.Size = new System.Drawing.Size(99, 24);
            this.txtAmt5.TabIndex = 14;
            this.txtAmt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt5.TextChanged += new System.EventHandler(this.txtamt5_TextChanged);
            this.txtAmt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt5_KeyPress);
            // 
            // alstAccount7
            // 
            this.alstAccount7.Location = new System.Drawing.Point(368, 314);
            this.alstAccount7.Name = "alstAccount7";
            this.alstAccount7.SelId = 0;
            this.alstAccount7.SelText = "";
            this.alstAccount7.SelText2 = "";
            this.alstAccount7.ShowDefault = false;
            this.alstAccount7.Size = new System.Drawing.Size(296, 35);
            this.alstAccount7.TabIndex = 40;
            this.alstAccount7.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount7_SelIndexChanged);
            this.alstAccount7.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount7_ShowList);
            // 
            // alstAccount6
            // 
            this.alstAccount6.Location = new System.Drawing.Point(368, 287);
            this.alstAccount6.Name = "alstAccount6";
            this.alstAccount6.SelId = 0;
            this.alstAccount6.SelText = "";
            this.alstAccount6.SelText2 = "";
            this.alstAccount6.ShowDefault = false;
            this.alstAccount6.Size = new System.Drawing.Size(296, 35);
            this.alstAccount6.TabIndex = 41;
            this.alstAccount6.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount6_SelIndexChanged);
            this.alstAccount6.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount6_ShowList);
            // 
            // alstAccount5
            // 
            this.alstAccount5.Location = new System.Drawing.Point(368, 260);
            this.alstAccount5.Name = "alstAccount5";
            this.alstAccount5.SelId = 0;
            this.alstAccount5.SelText = "";
            this.alstAccount5.SelText2 = "";
            this.alstAccount5.ShowDefault = false;
            this.alstAccount5.Size = new System.Drawing.Size(296, 35);
            this.alstAccount5.TabIndex = 42;
            this.alstAccount5.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount5_SelIndexChanged);
            this.alstAccount5.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount5_ShowList);
            // 
            // lblAccount7
            // 
            this.lblAccount7.AutoSize = true;
            this.lblAccount7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount7.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount7.Location = new System.Drawing.Point(230, 321);
            this.lblAccount7.Name = "lblAccount7";
            this.lblAccount7.Size = new System.Drawing.Size(35, 17);
            this.lblAccount7.TabIndex = 38;
            this.lblAccount7.Text = "Acc7";
            // 
            // lblAccount6
            // 
            this.lblAccount6.AutoSize = true;
            this.lblAccount6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount6.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount6.Location = new System.Drawing.Point(230, 295);
            this.lblAccount6.Name = "lblAccount6";
            this.lblAccount6.Size = new System.Drawing.Size(35, 17);
            this.lblAccount6.TabIndex = 37;
            this.lblAccount6.Text = "Acc6";
            // 
            // lblAccount5
            // 
            this.lblAccount5.AutoSize = true;
            this.lblAccount5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount5.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount5.Location = new System.Drawing.Point(230, 268);
            this.lblAccount5.Name = "lblAccount5";
            this.lblAccount5.Size = new System.Drawing.Size(35, 17);
            this.lblAccount5.TabIndex = 36;
            this.lblAccount5.Text = "Acc5";
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Location = new System.Drawing.Point(680, 349);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.Size = new System.Drawing.Size(99, 24);
            this.txtTotalAmount.TabIndex = 18;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAmount_KeyPress);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(53, 131);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(92, 24);
            this.textBox1.TabIndex = 25;
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(96, 107);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(30, 24);
            this.textBox2.TabIndex = 24;
            this.textBox2.Visible = false;
            // 
            // txtAmt4
            // 
            this.txtAmt4.Location = new System.Drawing.Point(680, 238);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(99, 24);
            this.txtAmt4.TabIndex = 13;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Location = new System.Drawing.Point(680, 209);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(99, 24);
            this.txtAmt3.TabIndex = 12;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Location = new System.Drawing.Point(680, 182);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(99, 24);
            this.txtAmt2.TabIndex = 11;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // lblAccount3
            // 
            this.lblAccount3.AutoSize = true;
            this.lblAccount3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount3.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount3.Location = new System.Drawing.Point(230, 213);
            this.lblAccount3.Name = "lblAccount3";
            this.lblAccount3.Size = new System.Drawing.Size(35, 17);
            this.lblAccount3.TabIndex = 34;
            this.lblAccount3.Text = "Acc3";
            // 
            // lblAccount2
            // 
            this.lblAccount2.AutoSize = true;
            this.lblAccount2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount2.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount2.Location = new System.Drawing.Point(230, 186);
            this.lblAccount2.Name = "lblAccount2";
            this.lblAccount2.Size = new System.Drawing.Size(35, 17);
            this.lblAccount2.TabIndex = 33;
            this.lblAccount2.Text = "Acc2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(230, 352);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 39;
            this.label4.Text = "Remarks :";
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(368, 233);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.SelText2 = "";
            this.alstAccount4.ShowDefault = false;
            this.alstAccount4.Size = new System.Drawing.Size(296, 35);
            this.alstAccount4.TabIndex = 43;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // alstAccount3
            // 
            this.alstAccount3.Location = new System.Drawing.Point(368, 206);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.SelText2 = "";
            this.alstAccount3.ShowDefault = false;
            this.alstAccount3.Size = new System.Drawing.Size(296, 35);
            this.alstAccount3.TabIndex = 44;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Location = new System.Drawing.Point(368, 179);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.SelText2 = "";
            this.alstAccount2.ShowDefault = false;
            this.alstAccount2.Size = new System.Drawing.Size(296, 35);
            this.alstAccount2.TabIndex = 45;
            this.alstAccount2.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount2_SelIndexChanged);
            this.alstAccount2.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount2_ShowList);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            this.dataGridView1.Location = new System.Drawing.Point(6, 457);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(979, 99);
            this.dataGridView1.TabIndex = 19;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::ABM_6.Properties.Settings.Default, "date1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "d"));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(368, 43);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 5;
            this.dtpDate.Value = global::ABM_6.Properties.Settings.Default.date1;
            // 
            // cmbBank
            // 
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.FormattingEnabled = true;
            this.cmbBank.Location = new System.Drawing.Point(368, 128);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(228, 23);
            this.cmbBank.TabIndex = 46;
            this.cmbBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(20, 107);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 23;
            this.txtid.Visible = false;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(368, 349);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(298, 46);
            this.txtRemarks.TabIndex = 17;
            // 
            // lblAccount4
            // 
            this.lblAccount4.AutoSize = true;
            this.lblAccount4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount4.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount4.Location = new System.Drawing.Point(230, 240);
            this.lblAccount4.Name = "lblAccount4";
            this.lblAccount4.Size = new System.Drawing.Size(35, 17);
            this.lblAccount4.TabIndex = 35;
            this.lblAccount4.Text = "Acc4";
            // 
            // txtPymtClsgBal
            // 
            this.txtPymtClsgBal.Location = new System.Drawing.Point(859, 182);
            this.txtPymtClsgBal.Name = "txtPymtClsgBal";
            this.txtPymtClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtPymtClsgBal.TabIndex = 21;
            this.txtPymtClsgBal.Visible = false;
            // 
            // txtExpcClsgBal
            // 
            this.txtExpcClsgBal.Location = new System.Drawing.Point(859, 153);
            this.txtExpcClsgBal.Name = "txtExpcClsgBal";
            this.txtExpcClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtExpcClsgBal.TabIndex = 20;
            this.txtExpcClsgBal.Visible = false;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(458, 17);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 2;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(425, 17);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(31, 24);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(515, 17);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(80, 24);
            this.txtRcptNumber.TabIndex = 3;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(597, 17);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 4;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(368, 17);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(230, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 17);
            this.label11.TabIndex = 27;
            this.label11.Text = "Voucher No:";
            // 
            // txtBankAmt
            // 
            this.txtBankAmt.Enabled = false;
            this.txtBankAmt.Location = new System.Drawing.Point(680, 129);
            this.txtBankAmt.Name = "txtBankAmt";
            this.txtBankAmt.Size = new System.Drawing.Size(99, 24);
            this.txtBankAmt.TabIndex = 9;
            this.txtBankAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBankAmt.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtBankAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(230, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 28;
            this.label5.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(37, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 26;
            this.label9.Text = "Amount:";
            this.label9.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(230, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = "Customer A/C Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(230, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 17);
            this.label1.TabIndex = 31;
            this.label1.Text = "Bank:";
            // 
            // cmbAccName
            // 
            this.cmbAccName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccName.FormattingEnabled = true;
            this.cmbAccName.Location = new System.Drawing.Point(841, 212);
            this.cmbAccName.Name = "cmbAccName";
            this.cmbAccName.Size = new System.Drawing.Size(126, 23);
            this.cmbAccName.TabIndex = 22;
            this.cmbAccName.Visible = false;
            // 
            // frmReceiptBRIBERIONew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Name = "frmReceiptBRIBERIONew";
            this.Text = "ReceiptAgencyNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReceiptBRIBERIONew_Load);
            this.Activated += new System.EventHandler(this.frmReceiptBRIBERIONew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReceiptBRIBERIONew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmReceiptBRIBERIONew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtAmt7;
        private System.Windows.Forms.TextBox txtAmt6;
        private System.Windows.Forms.TextBox txtAmt5;
        private ObbeNix.ObbeNix alstAccount7;
        private ObbeNix.ObbeNix alstAccount6;
        private ObbeNix.ObbeNix alstAccount5;
        private System.Windows.Forms.Label lblAccount7;
        private System.Windows.Forms.Label lblAccount6;
        private System.Windows.Forms.Label lblAccount5;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtAmt4;
        private System.Windows.Forms.TextBox txtAmt3;
        private System.Windows.Forms.TextBox txtAmt2;
        private System.Windows.Forms.Label lblAccount3;
        private System.Windows.Forms.Label lblAccount2;
        private System.Windows.Forms.Label label4;
        private ObbeNix.ObbeNix alstAccount4;
        private ObbeNix.ObbeNix alstAccount3;
        private ObbeNix.ObbeNix alstAccount2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblAccount4;
        private System.Windows.Forms.TextBox txtPymtClsgBal;
        private System.Windows.Forms.TextBox txtExpcClsgBal;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBankAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAccName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBank;
        private System.Windows.Forms.TextBox txtCashAmt;
        private System.Windows.Forms.ComboBox cmbCash;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstSupp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtBillRemarks;
    }
}
