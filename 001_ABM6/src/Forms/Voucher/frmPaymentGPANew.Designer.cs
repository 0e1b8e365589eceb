namespace ABM_6.Forms.Voucher
{
    partial class frmPaymentGPANew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtOnAccPayment = new System.Windows.Forms.TextBox();
            this.lblAccount6 = new System.Windows.Forms.Label();
            this.btnReferesh = new System.Windows.Forms.Button();
            this.alstCustomerGroup = new ObbeNix.ObbeNixGrid();
            this.alstSuppGroup = new ObbeNix.ObbeNixGrid();    
            this.btnGrDetails = new System.Windows.Forms.Button();
            this.txtAdjustAmt = new System.Windows.Forms.TextBox();
            this.alstAccount6 = new ObbeNix.ObbeNix();
            this.txtAmt6 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtIsues = new System.Windows.Forms.TextBox();
            this.txtAmt5 = new System.Windows.Forms.TextBox();
            this.lblAccount9 = new System.Windows.Forms.Label();
            this.lblAccount5 = new System.Windows.Forms.Label();
            this.txtAmt9 = new System.Windows.Forms.TextBox();
            this.alstAccount9 = new ObbeNix.ObbeNix();
            this.alstAccount5 = new ObbeNix.ObbeNix();
            this.alstSupp = new ObbeNix.ObbeNixGrid();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.txtCashAmt = new System.Windows.Forms.TextBox();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.cmbCash = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBank = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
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
            this.cmbBank = new System.Windows.Forms.ComboBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.lblAccount4 = new System.Windows.Forms.Label();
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblAccount7 = new System.Windows.Forms.Label();
            this.alstAccount7 = new ObbeNix.ObbeNix();
            this.txtAmt7 = new System.Windows.Forms.TextBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.gbMain.SuspendLayout();
            this.gbWork.SuspendLayout();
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
            this.gbMain.Controls.Add(this.lblAccount7);
            this.gbMain.Controls.Add(this.alstAccount7);
            this.gbMain.Controls.Add(this.txtAmt7);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.dateTimePicker2);
            this.gbWork.Controls.Add(this.dateTimePicker1);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtOnAccPayment);
            this.gbWork.Controls.Add(this.lblAccount6);
            this.gbWork.Controls.Add(this.btnReferesh);
            this.gbWork.Controls.Add(this.alstCustomerGroup);
            this.gbWork.Controls.Add(this.alstSuppGroup);
            this.gbWork.Controls.Add(this.btnGrDetails);
            this.gbWork.Controls.Add(this.txtAdjustAmt);
            this.gbWork.Controls.Add(this.alstAccount6);
            this.gbWork.Controls.Add(this.txtAmt6);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtIsues);
            this.gbWork.Controls.Add(this.txtAmt5);
            this.gbWork.Controls.Add(this.lblAccount9);
            this.gbWork.Controls.Add(this.lblAccount5);
            this.gbWork.Controls.Add(this.txtAmt9);
            this.gbWork.Controls.Add(this.alstAccount9);
            this.gbWork.Controls.Add(this.alstAccount5);
            this.gbWork.Controls.Add(this.alstSupp);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.txtCashAmt);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.cmbCash);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.btnBank);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtTotalAmount);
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
            this.gbWork.Controls.Add(this.cmbBank);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblAccount4);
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
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(716, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 17);
            this.label9.TabIndex = 6;
            this.label9.Text = "Entry Date:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(16, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(180, 17);
            this.label8.TabIndex = 67;
            this.label8.Text = "OnAccount Payment Amount";
            // 
            // txtOnAccPayment
            // 
            this.txtOnAccPayment.Location = new System.Drawing.Point(52, 105);
            this.txtOnAccPayment.Name = "txtOnAccPayment";
            this.txtOnAccPayment.Size = new System.Drawing.Size(129, 24);
            this.txtOnAccPayment.TabIndex = 66;
            this.txtOnAccPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAccount6
            // 
            this.lblAccount6.AutoSize = true;
            this.lblAccount6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount6.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount6.Location = new System.Drawing.Point(262, 265);
            this.lblAccount6.Name = "lblAccount6";
            this.lblAccount6.Size = new System.Drawing.Size(35, 17);
            this.lblAccount6.TabIndex = 65;
            this.lblAccount6.Text = "Acc6";
            // 
            // btnReferesh
            // 
            this.btnReferesh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReferesh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnReferesh.Location = new System.Drawing.Point(924, 317);
            this.btnReferesh.Name = "btnReferesh";
            this.btnReferesh.Size = new System.Drawing.Size(75, 25);
            this.btnReferesh.TabIndex = 64;
            this.btnReferesh.Text = "Refresh";
            this.btnReferesh.UseVisualStyleBackColor = true;
            this.btnReferesh.Click += new System.EventHandler(this.btnReferesh_Click);
            // 
            // alstCustomerGroup
            // 
            this.alstCustomerGroup.Enabled = false;
            this.alstCustomerGroup.Location = new System.Drawing.Point(667, 87);
            this.alstCustomerGroup.Name = "alstCustomerGroup";
            this.alstCustomerGroup.SelId = 0;
            this.alstCustomerGroup.SelText = "";
            this.alstCustomerGroup.Size = new System.Drawing.Size(296, 22);
            this.alstCustomerGroup.TabIndex = 13;
            // 
            // alstSuppGroup
            // 
            this.alstSuppGroup.Enabled = false;
            this.alstSuppGroup.Location = new System.Drawing.Point(667, 62);
            this.alstSuppGroup.Name = "alstSuppGroup";
            this.alstSuppGroup.SelId = 0;
            this.alstSuppGroup.SelText = "";
            this.alstSuppGroup.Size = new System.Drawing.Size(296, 22);
            this.alstSuppGroup.TabIndex = 11;
       
            // 
            // btnGrDetails
            // 
            this.btnGrDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrDetails.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnGrDetails.Location = new System.Drawing.Point(784, 163);
            this.btnGrDetails.Name = "btnGrDetails";
            this.btnGrDetails.Size = new System.Drawing.Size(132, 27);
            this.btnGrDetails.TabIndex = 17;
            this.btnGrDetails.Text = "ADD GR DETAILS";
            this.btnGrDetails.UseVisualStyleBackColor = true;
            this.btnGrDetails.Click += new System.EventHandler(this.btnGrDetails_Click);
            // 
            // txtAdjustAmt
            // 
            this.txtAdjustAmt.Enabled = false;
            this.txtAdjustAmt.Location = new System.Drawing.Point(768, 112);
            this.txtAdjustAmt.Name = "txtAdjustAmt";
            this.txtAdjustAmt.Size = new System.Drawing.Size(99, 24);
            this.txtAdjustAmt.TabIndex = 63;
            this.txtAdjustAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAdjustAmt.TextChanged += new System.EventHandler(this.txtAdjustAmt_TextChanged);
            // 
            // alstAccount6
            // 
            this.alstAccount6.Location = new System.Drawing.Point(367, 259);
            this.alstAccount6.Name = "alstAccount6";
            this.alstAccount6.SelId = 0;
            this.alstAccount6.SelText = "";
            this.alstAccount6.SelText2 = "";
            this.alstAccount6.ShowDefault = false;
            this.alstAccount6.Size = new System.Drawing.Size(297, 29);
            this.alstAccount6.TabIndex = 44;
            this.alstAccount6.TabStop = false;
            this.alstAccount6.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount6_SelIndexChanged);
            this.alstAccount6.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount6_ShowList);
            // 
            // txtAmt6
            // 
            this.txtAmt6.Location = new System.Drawing.Point(667, 265);
            this.txtAmt6.Name = "txtAmt6";
            this.txtAmt6.Size = new System.Drawing.Size(99, 24);
            this.txtAmt6.TabIndex = 21;
            this.txtAmt6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt6.TextChanged += new System.EventHandler(this.txtamt6_TextChanged);
            this.txtAmt6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt6_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(262, 344);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 17);
            this.label7.TabIndex = 62;
            this.label7.Text = "Isues :";
            // 
            // txtIsues
            // 
            this.txtIsues.Location = new System.Drawing.Point(367, 342);
            this.txtIsues.Multiline = true;
            this.txtIsues.Name = "txtIsues";
            this.txtIsues.Size = new System.Drawing.Size(298, 23);
            this.txtIsues.TabIndex = 25;
            this.txtIsues.TabStop = false;
            this.txtIsues.TextChanged += new System.EventHandler(this.txtIsues_TextChanged);
            // 
            // txtAmt5
            // 
            this.txtAmt5.Location = new System.Drawing.Point(667, 240);
            this.txtAmt5.Name = "txtAmt5";
            this.txtAmt5.Size = new System.Drawing.Size(99, 24);
            this.txtAmt5.TabIndex = 20;
            this.txtAmt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt5.TextChanged += new System.EventHandler(this.txtamt5_TextChanged);
            this.txtAmt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt5_KeyPress);
            // 
            // lblAccount9
            // 
            this.lblAccount9.AutoSize = true;
            this.lblAccount9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount9.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount9.Location = new System.Drawing.Point(262, 291);
            this.lblAccount9.Name = "lblAccount9";
            this.lblAccount9.Size = new System.Drawing.Size(35, 17);
            this.lblAccount9.TabIndex = 60;
            this.lblAccount9.Text = "Acc9";
            // 
            // lblAccount5
            // 
            this.lblAccount5.AutoSize = true;
            this.lblAccount5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount5.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount5.Location = new System.Drawing.Point(262, 240);
            this.lblAccount5.Name = "lblAccount5";
            this.lblAccount5.Size = new System.Drawing.Size(35, 17);
            this.lblAccount5.TabIndex = 33;
            this.lblAccount5.Text = "Acc5";
            // 
            // txtAmt9
            // 
            this.txtAmt9.Location = new System.Drawing.Point(667, 290);
            this.txtAmt9.Name = "txtAmt9";
            this.txtAmt9.Size = new System.Drawing.Size(99, 24);
            this.txtAmt9.TabIndex = 22;
            this.txtAmt9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt9.TextChanged += new System.EventHandler(this.txtAmt9_TextChanged);
            this.txtAmt9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt9_KeyPress);
            // 
            // alstAccount9
            // 
            this.alstAccount9.Location = new System.Drawing.Point(367, 285);
            this.alstAccount9.Name = "alstAccount9";
            this.alstAccount9.SelId = 0;
            this.alstAccount9.SelText = "";
            this.alstAccount9.SelText2 = "";
            this.alstAccount9.ShowDefault = false;
            this.alstAccount9.Size = new System.Drawing.Size(297, 29);
            this.alstAccount9.TabIndex = 58;
            this.alstAccount9.TabStop = false;
            this.alstAccount9.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount9_SelIndexChanged);
            this.alstAccount9.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount9_ShowList);
            // 
            // alstAccount5
            // 
            this.alstAccount5.Location = new System.Drawing.Point(367, 234);
            this.alstAccount5.Name = "alstAccount5";
            this.alstAccount5.SelId = 0;
            this.alstAccount5.SelText = "";
            this.alstAccount5.SelText2 = "";
            this.alstAccount5.ShowDefault = false;
            this.alstAccount5.Size = new System.Drawing.Size(297, 29);
            this.alstAccount5.TabIndex = 43;
            this.alstAccount5.TabStop = false;
            this.alstAccount5.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount5_SelIndexChanged);
            this.alstAccount5.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount5_ShowList);
            // 
            // alstSupp
            // 
            this.alstSupp.Location = new System.Drawing.Point(368, 62);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.SelId = 0;
            this.alstSupp.SelText = "";
            this.alstSupp.Size = new System.Drawing.Size(297, 22);
            this.alstSupp.TabIndex = 10;
            this.alstSupp.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupp_SelIndexChanged);
            this.alstSupp.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupp_ShowList);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(368, 87);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(297, 22);
            this.alstCustomer.TabIndex = 12;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // txtCashAmt
            // 
            this.txtCashAmt.Location = new System.Drawing.Point(667, 138);
            this.txtCashAmt.Name = "txtCashAmt";
            this.txtCashAmt.Size = new System.Drawing.Size(99, 24);
            this.txtCashAmt.TabIndex = 16;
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
            this.dtpbankdate.Location = new System.Drawing.Point(817, 265);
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
            this.cmbCash.Location = new System.Drawing.Point(367, 137);
            this.cmbCash.Name = "cmbCash";
            this.cmbCash.Size = new System.Drawing.Size(297, 23);
            this.cmbCash.TabIndex = 39;
            this.cmbCash.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(262, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 37;
            this.label6.Text = "Cash:";
            // 
            // btnBank
            // 
            this.btnBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBank.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnBank.Location = new System.Drawing.Point(610, 111);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(55, 24);
            this.btnBank.TabIndex = 14;
            this.btnBank.Text = "::";
            this.btnBank.UseVisualStyleBackColor = true;
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(262, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 17);
            this.label2.TabIndex = 54;
            this.label2.Text = "Supplier:";
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Enabled = false;
            this.txtTotalAmount.Location = new System.Drawing.Point(667, 315);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.Size = new System.Drawing.Size(99, 24);
            this.txtTotalAmount.TabIndex = 23;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAmount.TextChanged += new System.EventHandler(this.txtTotalAmount_TextChanged);
            this.txtTotalAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTotalAmount_KeyPress);
            // 
            // txtAmt4
            // 
            this.txtAmt4.Location = new System.Drawing.Point(667, 215);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(99, 24);
            this.txtAmt4.TabIndex = 19;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Location = new System.Drawing.Point(667, 189);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(99, 24);
            this.txtAmt3.TabIndex = 18;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Location = new System.Drawing.Point(667, 163);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(99, 24);
            this.txtAmt2.TabIndex = 17;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // lblAccount3
            // 
            this.lblAccount3.AutoSize = true;
            this.lblAccount3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount3.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount3.Location = new System.Drawing.Point(262, 190);
            this.lblAccount3.Name = "lblAccount3";
            this.lblAccount3.Size = new System.Drawing.Size(35, 17);
            this.lblAccount3.TabIndex = 35;
            this.lblAccount3.Text = "Acc3";
            // 
            // lblAccount2
            // 
            this.lblAccount2.AutoSize = true;
            this.lblAccount2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount2.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount2.Location = new System.Drawing.Point(262, 163);
            this.lblAccount2.Name = "lblAccount2";
            this.lblAccount2.Size = new System.Drawing.Size(35, 17);
            this.lblAccount2.TabIndex = 36;
            this.lblAccount2.Text = "Acc2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(262, 318);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 30;
            this.label4.Text = "Remarks :";
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(367, 208);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.SelText2 = "";
            this.alstAccount4.ShowDefault = false;
            this.alstAccount4.Size = new System.Drawing.Size(297, 29);
            this.alstAccount4.TabIndex = 42;
            this.alstAccount4.TabStop = false;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // alstAccount3
            // 
            this.alstAccount3.Location = new System.Drawing.Point(367, 183);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.SelText2 = "";
            this.alstAccount3.ShowDefault = false;
            this.alstAccount3.Size = new System.Drawing.Size(297, 27);
            this.alstAccount3.TabIndex = 41;
            this.alstAccount3.TabStop = false;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Location = new System.Drawing.Point(367, 156);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.SelText2 = "";
            this.alstAccount2.ShowDefault = false;
            this.alstAccount2.Size = new System.Drawing.Size(297, 27);
            this.alstAccount2.TabIndex = 40;
            this.alstAccount2.TabStop = false;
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
            this.dataGridView1.Location = new System.Drawing.Point(30, 368);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(979, 186);
            this.dataGridView1.TabIndex = 26;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.Width = 20;
            // 
            // cmbBank
            // 
            this.cmbBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBank.FormattingEnabled = true;
            this.cmbBank.Location = new System.Drawing.Point(367, 111);
            this.cmbBank.Name = "cmbBank";
            this.cmbBank.Size = new System.Drawing.Size(228, 23);
            this.cmbBank.TabIndex = 5;
            this.cmbBank.TabStop = false;
            this.cmbBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(667, 11);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 28;
            this.txtid.Visible = false;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(367, 316);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(298, 23);
            this.txtRemarks.TabIndex = 24;
            this.txtRemarks.TabStop = false;
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            // 
            // lblAccount4
            // 
            this.lblAccount4.AutoSize = true;
            this.lblAccount4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount4.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount4.Location = new System.Drawing.Point(262, 215);
            this.lblAccount4.Name = "lblAccount4";
            this.lblAccount4.Size = new System.Drawing.Size(35, 17);
            this.lblAccount4.TabIndex = 34;
            this.lblAccount4.Text = "Acc4";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(458, 11);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 3;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(425, 11);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(31, 24);
            this.txtPVoucherType.TabIndex = 2;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(515, 11);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(80, 24);
            this.txtRcptNumber.TabIndex = 4;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(597, 11);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(67, 24);
            this.txtVType.TabIndex = 5;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(368, 11);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(262, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "Voucher No:";
            // 
            // txtBankAmt
            // 
            this.txtBankAmt.Location = new System.Drawing.Point(667, 111);
            this.txtBankAmt.Name = "txtBankAmt";
            this.txtBankAmt.ReadOnly = true;
            this.txtBankAmt.Size = new System.Drawing.Size(99, 24);
            this.txtBankAmt.TabIndex = 15;
            this.txtBankAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBankAmt.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtBankAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(262, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "Payment Date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(262, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Customer:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(262, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 17);
            this.label1.TabIndex = 38;
            this.label1.Text = "Bank:";
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 42;
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrint.Location = new System.Drawing.Point(310, 3);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(55, 21);
            this.chkPrint.TabIndex = 10;
            this.chkPrint.Text = "Print";
            this.chkPrint.UseVisualStyleBackColor = true;
            this.chkPrint.CheckedChanged += new System.EventHandler(this.chkPrint_CheckedChanged);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(372, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(73, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(487, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(587, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            // lblAccount7
            // 
            this.lblAccount7.AutoSize = true;
            this.lblAccount7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccount7.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount7.Location = new System.Drawing.Point(493, 66);
            this.lblAccount7.Name = "lblAccount7";
            this.lblAccount7.Size = new System.Drawing.Size(49, 20);
            this.lblAccount7.TabIndex = 31;
            this.lblAccount7.Text = "Acc7";
            this.lblAccount7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAccount7.Visible = false;
            // 
            // alstAccount7
            // 
            this.alstAccount7.Location = new System.Drawing.Point(595, 57);
            this.alstAccount7.Name = "alstAccount7";
            this.alstAccount7.SelId = 0;
            this.alstAccount7.SelText = "";
            this.alstAccount7.SelText2 = "";
            this.alstAccount7.ShowDefault = false;
            this.alstAccount7.Size = new System.Drawing.Size(297, 29);
            this.alstAccount7.TabIndex = 45;
            this.alstAccount7.Visible = false;
            this.alstAccount7.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount7_SelIndexChanged);
            this.alstAccount7.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount7_ShowList);
            // 
            // txtAmt7
            // 
            this.txtAmt7.Enabled = false;
            this.txtAmt7.Location = new System.Drawing.Point(910, 59);
            this.txtAmt7.Name = "txtAmt7";
            this.txtAmt7.Size = new System.Drawing.Size(99, 20);
            this.txtAmt7.TabIndex = 20;
            this.txtAmt7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt7.Visible = false;
            this.txtAmt7.TextChanged += new System.EventHandler(this.txtamt7_TextChanged);
            this.txtAmt7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamt7_KeyPress);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy - dddd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(797, 15);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 24);
            this.dateTimePicker1.TabIndex = 7;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "dd/MM/yyyy - dddd";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(368, 37);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 24);
            this.dateTimePicker2.TabIndex = 9;
            // 
            // frmPaymentGPANew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmPaymentGPANew";
            this.Text = "PYMTAgencyNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPaymentGPANew_Load);
            this.Activated += new System.EventHandler(this.frmPaymentGPANew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPaymentGPANew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPaymentGPANew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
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
        private System.Windows.Forms.Label lblAccount5;
        private System.Windows.Forms.TextBox txtTotalAmount;        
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
     
        private System.Windows.Forms.ComboBox cmbBank;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblAccount4;       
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
       
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private ObbeNix.ObbeNixGrid alstSupp;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Label lblAccount9;
        private System.Windows.Forms.TextBox txtAmt9;
        private ObbeNix.ObbeNix alstAccount9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtIsues;
        private System.Windows.Forms.TextBox txtAdjustAmt;
        private System.Windows.Forms.Button btnGrDetails;
        private ObbeNix.ObbeNixGrid alstCustomerGroup;
        private ObbeNix.ObbeNixGrid alstSuppGroup;
        private System.Windows.Forms.Button btnReferesh;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.Label lblAccount6;
        private System.Windows.Forms.TextBox txtOnAccPayment;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
    }
}
