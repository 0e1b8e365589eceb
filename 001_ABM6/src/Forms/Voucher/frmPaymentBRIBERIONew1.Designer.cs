namespace ABM_6.Forms.Voucher
{
    partial class frmPaymentBRIBERIONew1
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
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.btnCash = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtid = new System.Windows.Forms.TextBox();
            this.pnlPymtMode = new System.Windows.Forms.Panel();
            this.rdDoneByNEFT = new System.Windows.Forms.RadioButton();
            this.rdDoneByCash = new System.Windows.Forms.RadioButton();
            this.rdDoneByBank = new System.Windows.Forms.RadioButton();
            this.chkPymtRcvd = new System.Windows.Forms.CheckBox();
            this.btnGrDetails = new System.Windows.Forms.Button();
            this.txtAmt10 = new System.Windows.Forms.TextBox();
            this.alstAccount10 = new ObbeNix.ObbeNix();
            this.chkshow = new System.Windows.Forms.CheckBox();
            this.txtAmt9 = new System.Windows.Forms.TextBox();
            this.alstAccount9 = new ObbeNix.ObbeNix();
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
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.txtAmt4 = new System.Windows.Forms.TextBox();
            this.txtAmt3 = new System.Windows.Forms.TextBox();
            this.txtAmt2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.alstAccount4 = new ObbeNix.ObbeNix();
            this.alstAccount3 = new ObbeNix.ObbeNix();
            this.alstAccount2 = new ObbeNix.ObbeNix();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBankAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.alstAccount11 = new ObbeNix.ObbeNix();
            this.txtAmt11 = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.pnlPymtMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.dateTimePicker1);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.btnCash);
            this.gbWork.Controls.Add(this.button1);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.pnlPymtMode);
            this.gbWork.Controls.Add(this.chkPymtRcvd);
            this.gbWork.Controls.Add(this.btnGrDetails);
            this.gbWork.Controls.Add(this.txtAmt10);
            this.gbWork.Controls.Add(this.alstAccount10);
            this.gbWork.Controls.Add(this.chkshow);
            this.gbWork.Controls.Add(this.txtAmt9);
            this.gbWork.Controls.Add(this.alstAccount9);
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
            this.gbWork.Controls.Add(this.txtTotalAmount);
            this.gbWork.Controls.Add(this.txtAmt4);
            this.gbWork.Controls.Add(this.txtAmt3);
            this.gbWork.Controls.Add(this.txtAmt2);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.alstAccount4);
            this.gbWork.Controls.Add(this.alstAccount3);
            this.gbWork.Controls.Add(this.alstAccount2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbBank);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtBankAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.alstAccount11);
            this.gbWork.Controls.Add(this.txtAmt11);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // btnCash
            // 
            this.btnCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCash.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnCash.Location = new System.Drawing.Point(475, 91);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(55, 24);
            this.btnCash.TabIndex = 71;
            this.btnCash.Text = "::";
            this.btnCash.UseVisualStyleBackColor = true;
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(847, 84);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(132, 27);
            this.button1.TabIndex = 18;
            this.button1.Text = "On Account Record";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(670, 249);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 70;
            this.txtid.Visible = false;
            // 
            // pnlPymtMode
            // 
            this.pnlPymtMode.Controls.Add(this.rdDoneByNEFT);
            this.pnlPymtMode.Controls.Add(this.rdDoneByCash);
            this.pnlPymtMode.Controls.Add(this.rdDoneByBank);
            this.pnlPymtMode.Location = new System.Drawing.Point(759, 119);
            this.pnlPymtMode.Name = "pnlPymtMode";
            this.pnlPymtMode.Size = new System.Drawing.Size(185, 100);
            this.pnlPymtMode.TabIndex = 69;
            // 
            // rdDoneByNEFT
            // 
            this.rdDoneByNEFT.AutoSize = true;
            this.rdDoneByNEFT.Location = new System.Drawing.Point(13, 66);
            this.rdDoneByNEFT.Name = "rdDoneByNEFT";
            this.rdDoneByNEFT.Size = new System.Drawing.Size(162, 21);
            this.rdDoneByNEFT.TabIndex = 73;
            this.rdDoneByNEFT.TabStop = true;
            this.rdDoneByNEFT.Text = "Payment done by NEFT";
            this.rdDoneByNEFT.UseVisualStyleBackColor = true;
            // 
            // rdDoneByCash
            // 
            this.rdDoneByCash.AutoSize = true;
            this.rdDoneByCash.Location = new System.Drawing.Point(13, 10);
            this.rdDoneByCash.Name = "rdDoneByCash";
            this.rdDoneByCash.Size = new System.Drawing.Size(161, 21);
            this.rdDoneByCash.TabIndex = 71;
            this.rdDoneByCash.TabStop = true;
            this.rdDoneByCash.Text = "Payment done by Cash";
            this.rdDoneByCash.UseVisualStyleBackColor = true;
            // 
            // rdDoneByBank
            // 
            this.rdDoneByBank.AutoSize = true;
            this.rdDoneByBank.Location = new System.Drawing.Point(13, 38);
            this.rdDoneByBank.Name = "rdDoneByBank";
            this.rdDoneByBank.Size = new System.Drawing.Size(163, 21);
            this.rdDoneByBank.TabIndex = 72;
            this.rdDoneByBank.TabStop = true;
            this.rdDoneByBank.Text = "Payment done by Bank";
            this.rdDoneByBank.UseVisualStyleBackColor = true;
            // 
            // chkPymtRcvd
            // 
            this.chkPymtRcvd.AutoSize = true;
            this.chkPymtRcvd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPymtRcvd.Location = new System.Drawing.Point(637, 335);
            this.chkPymtRcvd.Name = "chkPymtRcvd";
            this.chkPymtRcvd.Size = new System.Drawing.Size(238, 21);
            this.chkPymtRcvd.TabIndex = 67;
            this.chkPymtRcvd.Text = "Payment Rcvd Not Delivere To Party";
            this.chkPymtRcvd.UseVisualStyleBackColor = true;
            // 
            // btnGrDetails
            // 
            this.btnGrDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrDetails.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnGrDetails.Location = new System.Drawing.Point(639, 119);
            this.btnGrDetails.Name = "btnGrDetails";
            this.btnGrDetails.Size = new System.Drawing.Size(105, 27);
            this.btnGrDetails.TabIndex = 65;
            this.btnGrDetails.Text = "ADD GR DETAILS";
            this.btnGrDetails.UseVisualStyleBackColor = true;
            this.btnGrDetails.Visible = false;
            this.btnGrDetails.Click += new System.EventHandler(this.btnGrDetails_Click);
            // 
            // txtAmt10
            // 
            this.txtAmt10.Enabled = false;
            this.txtAmt10.Location = new System.Drawing.Point(534, 307);
            this.txtAmt10.Name = "txtAmt10";
            this.txtAmt10.Size = new System.Drawing.Size(99, 24);
            this.txtAmt10.TabIndex = 63;
            this.txtAmt10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt10.TextChanged += new System.EventHandler(this.txtAmt10_TextChanged);
            this.txtAmt10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt10_KeyPress);
            // 
            // alstAccount10
            // 
            this.alstAccount10.Location = new System.Drawing.Point(210, 303);
            this.alstAccount10.Name = "alstAccount10";
            this.alstAccount10.SelId = 0;
            this.alstAccount10.SelText = "";
            this.alstAccount10.SelText2 = "";
            this.alstAccount10.ShowDefault = false;
            this.alstAccount10.Size = new System.Drawing.Size(318, 29);
            this.alstAccount10.TabIndex = 64;
            this.alstAccount10.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount10_SelIndexChanged);
            this.alstAccount10.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount10_ShowList);
            // 
            // chkshow
            // 
            this.chkshow.AutoSize = true;
            this.chkshow.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkshow.Location = new System.Drawing.Point(639, 68);
            this.chkshow.Name = "chkshow";
            this.chkshow.Size = new System.Drawing.Size(187, 21);
            this.chkshow.TabIndex = 8;
            this.chkshow.Text = "Only Show bill this Supplier";
            this.chkshow.UseVisualStyleBackColor = true;
            this.chkshow.CheckedChanged += new System.EventHandler(this.chkshow_CheckedChanged);
            // 
            // txtAmt9
            // 
            this.txtAmt9.Enabled = false;
            this.txtAmt9.Location = new System.Drawing.Point(534, 280);
            this.txtAmt9.Name = "txtAmt9";
            this.txtAmt9.Size = new System.Drawing.Size(99, 24);
            this.txtAmt9.TabIndex = 21;
            this.txtAmt9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt9.TextChanged += new System.EventHandler(this.txtAmt9_TextChanged);
            this.txtAmt9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt9_KeyPress);
            // 
            // alstAccount9
            // 
            this.alstAccount9.Location = new System.Drawing.Point(210, 276);
            this.alstAccount9.Name = "alstAccount9";
            this.alstAccount9.SelId = 0;
            this.alstAccount9.SelText = "";
            this.alstAccount9.SelText2 = "";
            this.alstAccount9.ShowDefault = false;
            this.alstAccount9.Size = new System.Drawing.Size(318, 29);
            this.alstAccount9.TabIndex = 58;
            this.alstAccount9.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount9_SelIndexChanged);
            this.alstAccount9.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount9_ShowList);
            // 
            // alstSupp
            // 
            this.alstSupp.Location = new System.Drawing.Point(164, 40);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.SelId = 0;
            this.alstSupp.SelText = "";
            this.alstSupp.Size = new System.Drawing.Size(257, 22);
            this.alstSupp.TabIndex = 9;
            this.alstSupp.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupp_SelIndexChanged);
            this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(534, 40);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(257, 22);
            this.alstCustomer.TabIndex = 10;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label8.Location = new System.Drawing.Point(29, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 17);
            this.label8.TabIndex = 57;
            this.label8.Text = "Bank Date:";
            this.label8.Visible = false;
            // 
            // txtCashAmt
            // 
            this.txtCashAmt.Location = new System.Drawing.Point(534, 92);
            this.txtCashAmt.Name = "txtCashAmt";
            this.txtCashAmt.Size = new System.Drawing.Size(99, 24);
            this.txtCashAmt.TabIndex = 14;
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
            this.dtpbankdate.Location = new System.Drawing.Point(105, 253);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 56;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // cmbCash
            // 
            this.cmbCash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCash.FormattingEnabled = true;
            this.cmbCash.Location = new System.Drawing.Point(212, 91);
            this.cmbCash.Name = "cmbCash";
            this.cmbCash.Size = new System.Drawing.Size(257, 23);
            this.cmbCash.TabIndex = 39;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(166, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 37;
            this.label6.Text = "Cash:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBank
            // 
            this.btnBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBank.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnBank.Location = new System.Drawing.Point(475, 63);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(55, 24);
            this.btnBank.TabIndex = 12;
            this.btnBank.Text = "::";
            this.btnBank.UseVisualStyleBackColor = true;
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(51, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "&1Supp A/C Name:";
            // 
            // txtAmt7
            // 
            this.txtAmt7.Enabled = false;
            this.txtAmt7.Location = new System.Drawing.Point(534, 253);
            this.txtAmt7.Name = "txtAmt7";
            this.txtAmt7.Size = new System.Drawing.Size(99, 24);
            this.txtAmt7.TabIndex = 20;
            this.txtAmt7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt7.TextChanged += new System.EventHandler(this.txtamt7_TextChanged);
            this.txtAmt7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt7_KeyPress);
            // 
            // txtAmt6
            // 
            this.txtAmt6.Enabled = false;
            this.txtAmt6.Location = new System.Drawing.Point(534, 227);
            this.txtAmt6.Name = "txtAmt6";
            this.txtAmt6.Size = new System.Drawing.Size(99, 24);
            this.txtAmt6.TabIndex = 19;
            this.txtAmt6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt6.TextChanged += new System.EventHandler(this.txtamt6_TextChanged);
            this.txtAmt6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt6_KeyPress);
            // 
            // txtAmt5
            // 
            this.txtAmt5.Enabled = false;
            this.txtAmt5.Location = new System.Drawing.Point(534, 200);
            this.txtAmt5.Name = "txtAmt5";
            this.txtAmt5.Size = new System.Drawing.Size(99, 24);
            this.txtAmt5.TabIndex = 18;
            this.txtAmt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt5.TextChanged += new System.EventHandler(this.txtamt5_TextChanged);
            this.txtAmt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt5_KeyPress);
            // 
            // alstAccount7
            // 
            this.alstAccount7.Location = new System.Drawing.Point(210, 249);
            this.alstAccount7.Name = "alstAccount7";
            this.alstAccount7.SelId = 0;
            this.alstAccount7.SelText = "";
            this.alstAccount7.SelText2 = "";
            this.alstAccount7.ShowDefault = false;
            this.alstAccount7.Size = new System.Drawing.Size(318, 29);
            this.alstAccount7.TabIndex = 45;
            this.alstAccount7.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount7_SelIndexChanged);
            this.alstAccount7.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount7_ShowList);
            // 
            // alstAccount6
            // 
            this.alstAccount6.Location = new System.Drawing.Point(210, 222);
            this.alstAccount6.Name = "alstAccount6";
            this.alstAccount6.SelId = 0;
            this.alstAccount6.SelText = "";
            this.alstAccount6.SelText2 = "";
            this.alstAccount6.ShowDefault = false;
            this.alstAccount6.Size = new System.Drawing.Size(318, 29);
            this.alstAccount6.TabIndex = 44;
            this.alstAccount6.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount6_SelIndexChanged);
            this.alstAccount6.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount6_ShowList);
            // 
            // alstAccount5
            // 
            this.alstAccount5.Location = new System.Drawing.Point(211, 195);
            this.alstAccount5.Name = "alstAccount5";
            this.alstAccount5.SelId = 0;
            this.alstAccount5.SelText = "";
            this.alstAccount5.SelText2 = "";
            this.alstAccount5.ShowDefault = false;
            this.alstAccount5.Size = new System.Drawing.Size(318, 29);
            this.alstAccount5.TabIndex = 43;
            this.alstAccount5.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount5_SelIndexChanged);
            this.alstAccount5.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount5_ShowList);
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Enabled = false;
            this.txtTotalAmount.Location = new System.Drawing.Point(534, 334);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.Size = new System.Drawing.Size(99, 24);
            this.txtTotalAmount.TabIndex = 22;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAmount_KeyPress);
            // 
            // txtAmt4
            // 
            this.txtAmt4.Enabled = false;
            this.txtAmt4.Location = new System.Drawing.Point(534, 172);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(99, 24);
            this.txtAmt4.TabIndex = 17;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Enabled = false;
            this.txtAmt3.Location = new System.Drawing.Point(534, 146);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(99, 24);
            this.txtAmt3.TabIndex = 16;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Enabled = false;
            this.txtAmt2.Location = new System.Drawing.Point(534, 119);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(99, 24);
            this.txtAmt2.TabIndex = 15;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(644, 234);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 30;
            this.label4.Text = "Remarks :";
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(211, 168);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.SelText2 = "";
            this.alstAccount4.ShowDefault = false;
            this.alstAccount4.Size = new System.Drawing.Size(318, 29);
            this.alstAccount4.TabIndex = 42;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // alstAccount3
            // 
            this.alstAccount3.Enabled = false;
            this.alstAccount3.Location = new System.Drawing.Point(211, 141);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.SelText2 = "";
            this.alstAccount3.ShowDefault = false;
            this.alstAccount3.Size = new System.Drawing.Size(318, 27);
            this.alstAccount3.TabIndex = 41;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Enabled = false;
            this.alstAccount2.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAccount2.Location = new System.Drawing.Point(211, 115);
            this.alstAccount2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.SelText2 = "";
            this.alstAccount2.ShowDefault = false;
            this.alstAccount2.Size = new System.Drawing.Size(318, 25);
            this.alstAccount2.TabIndex = 40;
            this.alstAccount2.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount2_SelIndexChanged);
            this.alstAccount2.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount2_ShowList);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 363);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(979, 191);
            this.dataGridView1.TabIndex = 24;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::ABM_6.Properties.Settings.Default, "date1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "d"));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(534, 14);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(99, 24);
            this.dtpDate.TabIndex = 7;
            this.dtpDate.Value = global::ABM_6.Properties.Settings.Default.date1;
            // 
            // cmbBank
            // 
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.FormattingEnabled = true;
            this.cmbBank.Location = new System.Drawing.Point(212, 65);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(257, 23);
            this.cmbBank.TabIndex = 11;
            this.cmbBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(716, 234);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(285, 71);
            this.txtRemarks.TabIndex = 23;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(241, 14);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(47, 24);
            this.txtRcptNo.TabIndex = 3;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(210, 14);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(31, 24);
            this.txtPVoucherType.TabIndex = 2;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(288, 14);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(68, 24);
            this.txtRcptNumber.TabIndex = 4;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(356, 14);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 5;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(164, 14);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(46, 24);
            this.txtPvoucherNo.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(19, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtBankAmt
            // 
            this.txtBankAmt.Location = new System.Drawing.Point(534, 65);
            this.txtBankAmt.Name = "txtBankAmt";
            this.txtBankAmt.ReadOnly = true;
            this.txtBankAmt.Size = new System.Drawing.Size(99, 24);
            this.txtBankAmt.TabIndex = 13;
            this.txtBankAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBankAmt.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtBankAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(439, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "Voucher Date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(425, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "&2Cust A/C Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(164, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 17);
            this.label1.TabIndex = 38;
            this.label1.Text = "Bank:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // alstAccount11
            // 
            this.alstAccount11.Location = new System.Drawing.Point(210, 330);
            this.alstAccount11.Name = "alstAccount11";
            this.alstAccount11.SelId = 0;
            this.alstAccount11.SelText = "";
            this.alstAccount11.SelText2 = "";
            this.alstAccount11.ShowDefault = false;
            this.alstAccount11.Size = new System.Drawing.Size(318, 29);
            this.alstAccount11.TabIndex = 66;
            this.alstAccount11.Visible = false;
            // 
            // txtAmt11
            // 
            this.txtAmt11.Enabled = false;
            this.txtAmt11.Location = new System.Drawing.Point(534, 334);
            this.txtAmt11.Name = "txtAmt11";
            this.txtAmt11.Size = new System.Drawing.Size(99, 24);
            this.txtAmt11.TabIndex = 65;
            this.txtAmt11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt11.Visible = false;
            this.txtAmt11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt11_KeyPress);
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
            this.pnlFooter.TabIndex = 42;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(300, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(510, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(410, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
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
            this.lblHeader.Text = "PYMT AGENCY  NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy - dddd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(716, 14);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 24);
            this.dateTimePicker1.TabIndex = 73;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(635, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 17);
            this.label9.TabIndex = 72;
            this.label9.Text = "Entry Date:";
            // 
            // frmPaymentBRIBERIONew1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmPaymentBRIBERIONew1";
            this.Text = "PYMTAgencyNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPaymentBRIBERIONew1_Load);
            this.Activated += new System.EventHandler(this.frmPaymentBRIBERIONew1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPaymentBRIBERIONew1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPaymentBRIBERIONew1_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.pnlPymtMode.ResumeLayout(false);
            this.pnlPymtMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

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
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.TextBox txtAmt4;
        private System.Windows.Forms.TextBox txtAmt3;
        private System.Windows.Forms.TextBox txtAmt2;
        private System.Windows.Forms.Label label4;
        private ObbeNix.ObbeNix alstAccount4;
        private ObbeNix.ObbeNix alstAccount3;
        private ObbeNix.ObbeNix alstAccount2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBankAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBank;
        private System.Windows.Forms.TextBox txtCashAmt;
        private System.Windows.Forms.ComboBox cmbCash;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private ObbeNix.ObbeNixGrid alstSupp;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtAmt9;
        private ObbeNix.ObbeNix alstAccount9;
        private System.Windows.Forms.CheckBox chkshow;
        private System.Windows.Forms.TextBox txtAmt11;
        private ObbeNix.ObbeNix alstAccount11;
        private System.Windows.Forms.TextBox txtAmt10;
        private ObbeNix.ObbeNix alstAccount10;
        private System.Windows.Forms.Button btnGrDetails;
        private System.Windows.Forms.CheckBox chkPymtRcvd;
        private System.Windows.Forms.Panel pnlPymtMode;
        private System.Windows.Forms.RadioButton rdDoneByCash;
        private System.Windows.Forms.RadioButton rdDoneByBank;
        private System.Windows.Forms.RadioButton rdDoneByNEFT;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnCash;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label9;
    }
}
