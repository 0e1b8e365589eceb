namespace ABM_6.Forms.Voucher
{
    partial class frmJournalZENVATECNew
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
            this.txtid = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAdjustAmt = new System.Windows.Forms.TextBox();
            this.txtTraRemarks = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.dgCharges = new System.Windows.Forms.DataGridView();
            this.btnreference = new System.Windows.Forms.Button();
            this.alstAccount = new ObbeNix.ObbeNixGrid();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtDebitAmount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCreditAmount = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCharges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(124, 14);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(459, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(346, 56);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 5;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(358, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Text = "Add item";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtAdjustAmt);
            this.groupBox2.Controls.Add(this.txtTraRemarks);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.dgCharges);
            this.groupBox2.Controls.Add(this.btnreference);
            this.groupBox2.Controls.Add(this.alstAccount);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.txtDebitAmount);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtCreditAmount);
            this.groupBox2.Location = new System.Drawing.Point(2, 175);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1002, 382);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(858, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(98, 17);
            this.label10.TabIndex = 13;
            this.label10.Text = "Adjust Amount";
            // 
            // txtAdjustAmt
            // 
            this.txtAdjustAmt.Enabled = false;
            this.txtAdjustAmt.Location = new System.Drawing.Point(865, 31);
            this.txtAdjustAmt.Name = "txtAdjustAmt";
            this.txtAdjustAmt.Size = new System.Drawing.Size(90, 24);
            this.txtAdjustAmt.TabIndex = 12;
            this.txtAdjustAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTraRemarks
            // 
            this.txtTraRemarks.Location = new System.Drawing.Point(463, 31);
            this.txtTraRemarks.Multiline = true;
            this.txtTraRemarks.Name = "txtTraRemarks";
            this.txtTraRemarks.Size = new System.Drawing.Size(323, 23);
            this.txtTraRemarks.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(598, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 17);
            this.label9.TabIndex = 6;
            this.label9.Text = "Remark";
            // 
            // dgCharges
            // 
            this.dgCharges.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgCharges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCharges.Location = new System.Drawing.Point(8, 223);
            this.dgCharges.MultiSelect = false;
            this.dgCharges.Name = "dgCharges";
            this.dgCharges.ReadOnly = true;
            this.dgCharges.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgCharges.Size = new System.Drawing.Size(988, 148);
            this.dgCharges.TabIndex = 11;
            this.dgCharges.Visible = false;
            // 
            // btnreference
            // 
            this.btnreference.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnreference.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnreference.ForeColor = System.Drawing.Color.Purple;
            this.btnreference.Location = new System.Drawing.Point(788, 31);
            this.btnreference.Name = "btnreference";
            this.btnreference.Size = new System.Drawing.Size(76, 25);
            this.btnreference.TabIndex = 8;
            this.btnreference.Text = "&reference";
            this.btnreference.UseVisualStyleBackColor = true;
            this.btnreference.Click += new System.EventHandler(this.btnreference_Click);
            // 
            // alstAccount
            // 
            this.alstAccount.Location = new System.Drawing.Point(5, 31);
            this.alstAccount.Name = "alstAccount";
            this.alstAccount.SelId = 0;
            this.alstAccount.SelText = "";
            this.alstAccount.Size = new System.Drawing.Size(281, 23);
            this.alstAccount.TabIndex = 1;
            this.alstAccount.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstJournal_ShowList);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.Purple;
            this.btnAdd.Location = new System.Drawing.Point(958, 31);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(39, 24);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(397, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 17);
            this.label7.TabIndex = 4;
            this.label7.Text = "Debit";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(7, 60);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(991, 316);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            // 
            // txtDebitAmount
            // 
            this.txtDebitAmount.Location = new System.Drawing.Point(376, 31);
            this.txtDebitAmount.Name = "txtDebitAmount";
            this.txtDebitAmount.Size = new System.Drawing.Size(87, 24);
            this.txtDebitAmount.TabIndex = 5;
            this.txtDebitAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDebitAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(307, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Credit";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(80, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Account";
            // 
            // txtCreditAmount
            // 
            this.txtCreditAmount.Location = new System.Drawing.Point(287, 31);
            this.txtCreditAmount.Name = "txtCreditAmount";
            this.txtCreditAmount.Size = new System.Drawing.Size(87, 24);
            this.txtCreditAmount.TabIndex = 3;
            this.txtCreditAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCreditAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(251, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 17);
            this.label6.TabIndex = 38;
            this.label6.Text = "reference No :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label4.Location = new System.Drawing.Point(668, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 17);
            this.label4.TabIndex = 55;
            this.label4.Text = "Bank Date:";
            this.label4.Visible = false;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(346, 86);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(295, 23);
            this.txtRefNo.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(249, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 17);
            this.label8.TabIndex = 57;
            this.label8.Text = "vouchers Flag:";
            // 
            // dtpbankdate
            // 
            this.dtpbankdate.Checked = false;
            this.dtpbankdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpbankdate.CustomFormat = "dd/MM/yyyy";
            this.dtpbankdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbankdate.Location = new System.Drawing.Point(747, 97);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 9;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(346, 115);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(295, 23);
            this.txtVchFlag.TabIndex = 7;
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(346, 147);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(285, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(431, 21);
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
            this.txtPVoucherType.Location = new System.Drawing.Point(402, 21);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(27, 24);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(488, 21);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(87, 24);
            this.txtRcptNumber.TabIndex = 3;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(576, 21);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 4;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(346, 21);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(199, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(302, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 5;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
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
            this.chkPrintPreview.Location = new System.Drawing.Point(231, 15);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 0;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 16);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "JOURNAL NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmJournalZENVATECNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmJournalZENVATECNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmJournalZENVATECNew_Load);
            this.Activated += new System.EventHandler(this.frmJournalZENVATECNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmJournalZENVATECNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmJournalZENVATECNew_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJournalZENVATECNew_KeyDown);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCharges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCreditAmount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtVchFlag;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRefNo;
        private System.Windows.Forms.TextBox txtDebitAmount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnAdd;
        private ObbeNix.ObbeNixGrid alstAccount;
        private System.Windows.Forms.Button btnreference;
        private System.Windows.Forms.DataGridView dgCharges;
        private System.Windows.Forms.TextBox txtTraRemarks;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAdjustAmt;
        private System.Windows.Forms.Label label10;
    }
}
