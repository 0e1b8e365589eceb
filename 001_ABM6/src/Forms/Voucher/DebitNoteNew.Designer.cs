namespace ABM_6.Forms.Voucher
{
    partial class DebitNoteNew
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
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtRoundOff = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.txtcgstper = new System.Windows.Forms.TextBox();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtigstAmt = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.txtsgstAmt = new System.Windows.Forms.TextBox();
            this.txtcgstAmt = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtTaxableAmt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGSTPer = new System.Windows.Forms.TextBox();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.label32 = new System.Windows.Forms.Label();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.alstCredit = new ObbeNix.ObbeNix();
            this.alstDebit = new ObbeNix.ObbeNix();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkCretereference = new System.Windows.Forms.CheckBox();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(369, 43);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 5;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(369, 273);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(309, 273);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(458, 14);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 1;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(426, 14);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(30, 24);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(515, 14);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(82, 24);
            this.txtRcptNumber.TabIndex = 3;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(369, 14);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(223, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(599, 14);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 4;
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(553, 217);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(111, 24);
            this.txtAmt.TabIndex = 20;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.TextChanged += new System.EventHandler(this.txtAmt_TextChanged);
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(326, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(491, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Amount:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(270, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Debit Account:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(267, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Credit Account:";
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(32, 36);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.chkCretereference);
            this.gbWork.Controls.Add(this.txtRoundOff);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtIgstPer);
            this.gbWork.Controls.Add(this.txtsgstper);
            this.gbWork.Controls.Add(this.txtcgstper);
            this.gbWork.Controls.Add(this.txtTotalGST);
            this.gbWork.Controls.Add(this.label12);
            this.gbWork.Controls.Add(this.label30);
            this.gbWork.Controls.Add(this.txtigstAmt);
            this.gbWork.Controls.Add(this.label46);
            this.gbWork.Controls.Add(this.label45);
            this.gbWork.Controls.Add(this.txtsgstAmt);
            this.gbWork.Controls.Add(this.txtcgstAmt);
            this.gbWork.Controls.Add(this.label37);
            this.gbWork.Controls.Add(this.txtTaxableAmt);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtGSTPer);
            this.gbWork.Controls.Add(this.alstHSNCode);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.txtGStateCode);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.alstCredit);
            this.gbWork.Controls.Add(this.alstDebit);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Text = "Add item";
            // 
            // txtRoundOff
            // 
            this.txtRoundOff.Enabled = false;
            this.txtRoundOff.Location = new System.Drawing.Point(367, 217);
            this.txtRoundOff.Name = "txtRoundOff";
            this.txtRoundOff.Size = new System.Drawing.Size(111, 24);
            this.txtRoundOff.TabIndex = 19;
            this.txtRoundOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(313, 220);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 17);
            this.label8.TabIndex = 74;
            this.label8.Text = "RndOff:";
            // 
            // txtIgstPer
            // 
            this.txtIgstPer.Location = new System.Drawing.Point(369, 188);
            this.txtIgstPer.MaxLength = 8;
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Size = new System.Drawing.Size(47, 24);
            this.txtIgstPer.TabIndex = 15;
            this.txtIgstPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIgstPer.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtIgstPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIgstPer_KeyPress);
            // 
            // txtsgstper
            // 
            this.txtsgstper.Location = new System.Drawing.Point(553, 158);
            this.txtsgstper.MaxLength = 8;
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Size = new System.Drawing.Size(47, 24);
            this.txtsgstper.TabIndex = 13;
            this.txtsgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtsgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtsgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstper_KeyPress);
            // 
            // txtcgstper
            // 
            this.txtcgstper.Location = new System.Drawing.Point(369, 158);
            this.txtcgstper.MaxLength = 8;
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Size = new System.Drawing.Size(47, 24);
            this.txtcgstper.TabIndex = 11;
            this.txtcgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtcgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            this.txtcgstper.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstper_KeyPress);
            // 
            // txtTotalGST
            // 
            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(553, 188);
            this.txtTotalGST.MaxLength = 8;
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Size = new System.Drawing.Size(111, 24);
            this.txtTotalGST.TabIndex = 18;
            this.txtTotalGST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalGST.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(485, 192);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 17);
            this.label12.TabIndex = 17;
            this.label12.Text = "Total GST:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(300, 192);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 17);
            this.label30.TabIndex = 83;
            this.label30.Text = "IGST Amt:";
            // 
            // txtigstAmt
            // 
            this.txtigstAmt.Location = new System.Drawing.Point(418, 188);
            this.txtigstAmt.MaxLength = 8;
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Size = new System.Drawing.Size(60, 24);
            this.txtigstAmt.TabIndex = 16;
            this.txtigstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtigstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtigstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtigstAmt_KeyPress);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(483, 162);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(69, 17);
            this.label46.TabIndex = 82;
            this.label46.Text = "SGST Amt:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(297, 162);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(69, 17);
            this.label45.TabIndex = 81;
            this.label45.Text = "CGST Amt:";
            // 
            // txtsgstAmt
            // 
            this.txtsgstAmt.Location = new System.Drawing.Point(602, 158);
            this.txtsgstAmt.MaxLength = 8;
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Size = new System.Drawing.Size(62, 24);
            this.txtsgstAmt.TabIndex = 14;
            this.txtsgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtsgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtsgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstAmt_KeyPress);
            // 
            // txtcgstAmt
            // 
            this.txtcgstAmt.Location = new System.Drawing.Point(418, 158);
            this.txtcgstAmt.MaxLength = 8;
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Size = new System.Drawing.Size(60, 24);
            this.txtcgstAmt.TabIndex = 12;
            this.txtcgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtcgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtcgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstAmt_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(445, 129);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 17);
            this.label37.TabIndex = 80;
            this.label37.Text = "Taxable Amount:";
            // 
            // txtTaxableAmt
            // 
            this.txtTaxableAmt.Location = new System.Drawing.Point(553, 126);
            this.txtTaxableAmt.MaxLength = 8;
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Size = new System.Drawing.Size(111, 24);
            this.txtTaxableAmt.TabIndex = 10;
            this.txtTaxableAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxableAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtTaxableAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxableAmt_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(687, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 17);
            this.label6.TabIndex = 66;
            this.label6.Text = "GST Per:";
            // 
            // txtGSTPer
            // 
            this.txtGSTPer.Enabled = false;
            this.txtGSTPer.Location = new System.Drawing.Point(747, 99);
            this.txtGSTPer.MaxLength = 8;
            this.txtGSTPer.Name = "txtGSTPer";
            this.txtGSTPer.Size = new System.Drawing.Size(79, 24);
            this.txtGSTPer.TabIndex = 9;
            this.txtGSTPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // alstHSNCode
            // 
            this.alstHSNCode.Location = new System.Drawing.Point(747, 71);
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.SelId = ((long)(0));
            this.alstHSNCode.SelText = "";
            this.alstHSNCode.Size = new System.Drawing.Size(79, 22);
            this.alstHSNCode.TabIndex = 8;
            this.alstHSNCode.SelIndexChanged += new ObbeNix.ObbeNixHSN.SelItemListHandler(this.alstHSNCode_SelIndexChanged);
            this.alstHSNCode.ShowList += new ObbeNix.ObbeNixHSN.ShowListHandler(this.alstHSNCode_ShowList);
            this.alstHSNCode.Enter += new System.EventHandler(this.alstHSNCode_Enter);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label32.ForeColor = System.Drawing.Color.Purple;
            this.label32.Location = new System.Drawing.Point(674, 73);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 17);
            this.label32.TabIndex = 62;
            this.label32.Text = "HSN Code:";
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(747, 40);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 64;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(9, 302);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(995, 232);
            this.dataGridView1.TabIndex = 24;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(275, 246);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 17);
            this.label4.TabIndex = 38;
            this.label4.Text = "reference No :";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(369, 246);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(80, 23);
            this.txtRefNo.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(455, 252);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 17);
            this.label7.TabIndex = 36;
            this.label7.Text = "vouchers Flag:";
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(553, 246);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(111, 24);
            this.txtVchFlag.TabIndex = 22;
            this.txtVchFlag.TextChanged += new System.EventHandler(this.txtVchFlag_TextChanged);
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // alstCredit
            // 
            this.alstCredit.Location = new System.Drawing.Point(369, 95);
            this.alstCredit.Name = "alstCredit";
            this.alstCredit.SelId = 0;
            this.alstCredit.SelText = "";
            this.alstCredit.SelText2 = "";
            this.alstCredit.ShowDefault = false;
            this.alstCredit.Size = new System.Drawing.Size(295, 30);
            this.alstCredit.TabIndex = 7;
            this.alstCredit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCredit_SelIndexChanged);
            this.alstCredit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCredit_ShowList);
            // 
            // alstDebit
            // 
            this.alstDebit.Location = new System.Drawing.Point(369, 66);
            this.alstDebit.Name = "alstDebit";
            this.alstDebit.SelId = 0;
            this.alstDebit.SelText = "";
            this.alstDebit.SelText2 = "";
            this.alstDebit.ShowDefault = false;
            this.alstDebit.Size = new System.Drawing.Size(295, 31);
            this.alstDebit.TabIndex = 6;
            this.alstDebit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstDebit_SelIndexChanged);
            this.alstDebit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstDebit_ShowList);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 4;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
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
            this.pnlFooter.TabIndex = 20;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(318, 14);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(529, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(429, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 35);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 14);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 19;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(248, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "DEBIT NOTE NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkCretereference
            // 
            this.chkCretereference.AutoSize = true;
            this.chkCretereference.Location = new System.Drawing.Point(690, 275);
            this.chkCretereference.Name = "chkCretereference";
            this.chkCretereference.Size = new System.Drawing.Size(124, 21);
            this.chkCretereference.TabIndex = 72;
            this.chkCretereference.Text = "Create reference";
            this.chkCretereference.UseVisualStyleBackColor = true;
            this.chkCretereference.Visible = false;
            // 
            // DebitNoteNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "DebitNoteNew";
            this.Text = "DebitNoteNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DebitNoteNew_Load);
            this.Activated += new System.EventHandler(this.DebitNoteNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DebitNoteNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DebitNoteNew_KeyPress);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox gbMain;
        private ObbeNix.ObbeNix alstCredit;
        private ObbeNix.ObbeNix alstDebit;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtVchFlag;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRefNo;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtGSTPer;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtRoundOff;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkCretereference;
    }
}
