namespace ABM_6.Forms.Voucher
{
    partial class frmCreditNoteNew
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGSTPer = new System.Windows.Forms.TextBox();
            this.txtIgstPer = new System.Windows.Forms.TextBox();
            this.txtsgstper = new System.Windows.Forms.TextBox();
            this.txtcgstper = new System.Windows.Forms.TextBox();
            this.alstHSNCode = new ObbeNix.ObbeNixHSN();
            this.label32 = new System.Windows.Forms.Label();
            this.txtGStateCode = new System.Windows.Forms.TextBox();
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
            this.label4 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.alstCredit = new ObbeNix.ObbeNix();
            this.alstDebit = new ObbeNix.ObbeNix();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReceiptClsgBal = new System.Windows.Forms.TextBox();
            this.txtIncomecClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.txtid);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 626);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(343, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 8;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(559, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(459, 3);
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
            this.pnlHeader.Location = new System.Drawing.Point(5, 16);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 2;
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
            this.lblHeader.Text = "CREDIT NOTE NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click_1);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(6, 83);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 0;
            this.txtid.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.txtGSTPer);
            this.gbWork.Controls.Add(this.txtIgstPer);
            this.gbWork.Controls.Add(this.txtsgstper);
            this.gbWork.Controls.Add(this.txtcgstper);
            this.gbWork.Controls.Add(this.alstHSNCode);
            this.gbWork.Controls.Add(this.label32);
            this.gbWork.Controls.Add(this.txtGStateCode);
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
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtVchFlag);
            this.gbWork.Controls.Add(this.alstCredit);
            this.gbWork.Controls.Add(this.alstDebit);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtReceiptClsgBal);
            this.gbWork.Controls.Add(this.txtIncomecClsgBal);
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
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(683, 279);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 17);
            this.label6.TabIndex = 57;
            this.label6.Text = "GST Per:";
            // 
            // txtGSTPer
            // 
            this.txtGSTPer.Enabled = false;
            this.txtGSTPer.Location = new System.Drawing.Point(743, 276);
            this.txtGSTPer.MaxLength = 8;
            this.txtGSTPer.Name = "txtGSTPer";
            this.txtGSTPer.Size = new System.Drawing.Size(79, 24);
            this.txtGSTPer.TabIndex = 56;
            this.txtGSTPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtIgstPer
            // 
            this.txtIgstPer.Enabled = false;
            this.txtIgstPer.Location = new System.Drawing.Point(368, 332);
            this.txtIgstPer.MaxLength = 8;
            this.txtIgstPer.Name = "txtIgstPer";
            this.txtIgstPer.Size = new System.Drawing.Size(47, 24);
            this.txtIgstPer.TabIndex = 55;
            this.txtIgstPer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIgstPer.Visible = false;
            this.txtIgstPer.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            // 
            // txtsgstper
            // 
            this.txtsgstper.Enabled = false;
            this.txtsgstper.Location = new System.Drawing.Point(552, 304);
            this.txtsgstper.MaxLength = 8;
            this.txtsgstper.Name = "txtsgstper";
            this.txtsgstper.Size = new System.Drawing.Size(47, 24);
            this.txtsgstper.TabIndex = 54;
            this.txtsgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtsgstper.Visible = false;
            this.txtsgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            // 
            // txtcgstper
            // 
            this.txtcgstper.Enabled = false;
            this.txtcgstper.Location = new System.Drawing.Point(368, 304);
            this.txtcgstper.MaxLength = 8;
            this.txtcgstper.Name = "txtcgstper";
            this.txtcgstper.Size = new System.Drawing.Size(47, 24);
            this.txtcgstper.TabIndex = 53;
            this.txtcgstper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtcgstper.Visible = false;
            this.txtcgstper.TextChanged += new System.EventHandler(this.txtcgstper_TextChanged);
            // 
            // alstHSNCode
            // 
            this.alstHSNCode.Location = new System.Drawing.Point(743, 248);
            this.alstHSNCode.Name = "alstHSNCode";
            this.alstHSNCode.SelId = ((long)(0));
            this.alstHSNCode.SelText = "";
            this.alstHSNCode.Size = new System.Drawing.Size(79, 22);
            this.alstHSNCode.TabIndex = 15;
            this.alstHSNCode.SelIndexChanged += new ObbeNix.ObbeNixHSN.SelItemListHandler(this.alstHSNCode_SelIndexChanged);
            this.alstHSNCode.ShowList += new ObbeNix.ObbeNixHSN.ShowListHandler(this.alstHSNCode_ShowList);
            this.alstHSNCode.Enter += new System.EventHandler(this.alstHSNCode_Enter);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label32.ForeColor = System.Drawing.Color.Purple;
            this.label32.Location = new System.Drawing.Point(670, 251);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(70, 17);
            this.label32.TabIndex = 14;
            this.label32.Text = "HSN Code:";
            // 
            // txtGStateCode
            // 
            this.txtGStateCode.Enabled = false;
            this.txtGStateCode.Location = new System.Drawing.Point(773, 218);
            this.txtGStateCode.Name = "txtGStateCode";
            this.txtGStateCode.Size = new System.Drawing.Size(49, 24);
            this.txtGStateCode.TabIndex = 52;
            // 
            // txtTotalGST
            // 
            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(552, 332);
            this.txtTotalGST.MaxLength = 8;
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Size = new System.Drawing.Size(111, 24);
            this.txtTotalGST.TabIndex = 25;
            this.txtTotalGST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalGST.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(484, 336);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 17);
            this.label12.TabIndex = 24;
            this.label12.Text = "Total GST:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(299, 336);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 17);
            this.label30.TabIndex = 22;
            this.label30.Text = "IGST Amt:";
            // 
            // txtigstAmt
            // 
            this.txtigstAmt.Location = new System.Drawing.Point(368, 332);
            this.txtigstAmt.MaxLength = 8;
            this.txtigstAmt.Name = "txtigstAmt";
            this.txtigstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtigstAmt.TabIndex = 23;
            this.txtigstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtigstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtigstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtigstAmt_KeyPress);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(482, 308);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(69, 17);
            this.label46.TabIndex = 20;
            this.label46.Text = "SGST Amt:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(296, 308);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(69, 17);
            this.label45.TabIndex = 18;
            this.label45.Text = "CGST Amt:";
            // 
            // txtsgstAmt
            // 
            this.txtsgstAmt.Location = new System.Drawing.Point(552, 304);
            this.txtsgstAmt.MaxLength = 8;
            this.txtsgstAmt.Name = "txtsgstAmt";
            this.txtsgstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtsgstAmt.TabIndex = 21;
            this.txtsgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtsgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtsgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsgstAmt_KeyPress);
            // 
            // txtcgstAmt
            // 
            this.txtcgstAmt.Location = new System.Drawing.Point(368, 304);
            this.txtcgstAmt.MaxLength = 8;
            this.txtcgstAmt.Name = "txtcgstAmt";
            this.txtcgstAmt.Size = new System.Drawing.Size(111, 24);
            this.txtcgstAmt.TabIndex = 19;
            this.txtcgstAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtcgstAmt.TextChanged += new System.EventHandler(this.txtcgstAmt_TextChanged);
            this.txtcgstAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcgstAmt_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(444, 279);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(107, 17);
            this.label37.TabIndex = 16;
            this.label37.Text = "Taxable Amount:";
            // 
            // txtTaxableAmt
            // 
            this.txtTaxableAmt.Location = new System.Drawing.Point(552, 276);
            this.txtTaxableAmt.MaxLength = 8;
            this.txtTaxableAmt.Name = "txtTaxableAmt";
            this.txtTaxableAmt.Size = new System.Drawing.Size(111, 24);
            this.txtTaxableAmt.TabIndex = 17;
            this.txtTaxableAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxableAmt.TextChanged += new System.EventHandler(this.txtTaxableAmt_TextChanged);
            this.txtTaxableAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTaxableAmt_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(274, 390);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 17);
            this.label4.TabIndex = 28;
            this.label4.Text = "reference No :";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(368, 388);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(295, 23);
            this.txtRefNo.TabIndex = 29;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(272, 419);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 17);
            this.label7.TabIndex = 30;
            this.label7.Text = "vouchers Flag:";
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(368, 415);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(295, 23);
            this.txtVchFlag.TabIndex = 31;
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // alstCredit
            // 
            this.alstCredit.Location = new System.Drawing.Point(368, 217);
            this.alstCredit.Name = "alstCredit";
            this.alstCredit.SelId = 0;
            this.alstCredit.SelText = "";
            this.alstCredit.SelText2 = "";
            this.alstCredit.ShowDefault = false;
            this.alstCredit.Size = new System.Drawing.Size(295, 32);
            this.alstCredit.TabIndex = 10;
            this.alstCredit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCredit_SelIndexChanged);
            this.alstCredit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCredit_ShowList);
            this.alstCredit.Scroll += new System.Windows.Forms.ScrollEventHandler(this.alstCredit_Scroll);
            // 
            // alstDebit
            // 
            this.alstDebit.Location = new System.Drawing.Point(368, 245);
            this.alstDebit.Name = "alstDebit";
            this.alstDebit.SelId = 0;
            this.alstDebit.SelText = "";
            this.alstDebit.SelText2 = "";
            this.alstDebit.ShowDefault = false;
            this.alstDebit.Size = new System.Drawing.Size(295, 35);
            this.alstDebit.TabIndex = 13;
            this.alstDebit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstDebit_ShowList);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(368, 191);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 7;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(368, 442);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(308, 445);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 32;
            this.label2.Text = "Remark:";
            // 
            // txtReceiptClsgBal
            // 
            this.txtReceiptClsgBal.Location = new System.Drawing.Point(669, 217);
            this.txtReceiptClsgBal.Name = "txtReceiptClsgBal";
            this.txtReceiptClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtReceiptClsgBal.TabIndex = 11;
            this.txtReceiptClsgBal.Visible = false;
            // 
            // txtIncomecClsgBal
            // 
            this.txtIncomecClsgBal.Location = new System.Drawing.Point(669, 189);
            this.txtIncomecClsgBal.Name = "txtIncomecClsgBal";
            this.txtIncomecClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtIncomecClsgBal.TabIndex = 8;
            this.txtIncomecClsgBal.Visible = false;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(457, 156);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 3;
            this.txtRcptNo.Text = "  ";
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(425, 156);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(30, 24);
            this.txtPVoucherType.TabIndex = 2;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(514, 156);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(82, 24);
            this.txtRcptNumber.TabIndex = 4;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(598, 156);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 5;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(368, 156);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 1;
            this.txtPvoucherNo.TextChanged += new System.EventHandler(this.txtPvoucherNo_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(222, 159);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtAmt
            // 
            this.txtAmt.Enabled = false;
            this.txtAmt.Location = new System.Drawing.Point(552, 360);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(111, 24);
            this.txtAmt.TabIndex = 27;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(325, 191);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(490, 363);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 17);
            this.label9.TabIndex = 26;
            this.label9.Text = "Amount:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(266, 225);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "Credit Account:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(269, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "Debit Account:";
            // 
            // frmCreditNoteNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "frmCreditNoteNew";
            this.Text = "Credit_NoteNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCreditNoteNew_Load);
            this.Activated += new System.EventHandler(this.frmCreditNoteNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCreditNoteNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCreditNoteNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtReceiptClsgBal;
        private System.Windows.Forms.TextBox txtIncomecClsgBal;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.TextBox txtGStateCode;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtGSTPer;
    }
}
