namespace ABM_6.Forms.Voucher
{
    partial class frmJournalNew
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
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.alstCredit = new ObbeNix.ObbeNix();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.alstDebit = new ObbeNix.ObbeNix();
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(6, 82);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 20);
            this.txtid.TabIndex = 1;
            this.txtid.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(459, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(400, 183);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(295, 24);
            this.dtpDate.TabIndex = 6;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(358, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.alstCredit);
            this.gbWork.Controls.Add(this.txtVchFlag);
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
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(305, 320);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 17);
            this.label6.TabIndex = 38;
            this.label6.Text = "reference No :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label4.Location = new System.Drawing.Point(714, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 17);
            this.label4.TabIndex = 55;
            this.label4.Text = "Bank Date:";
            this.label4.Visible = false;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(400, 317);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(295, 23);
            this.txtRefNo.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(303, 348);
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
            this.dtpbankdate.Location = new System.Drawing.Point(795, 360);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 54;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // alstCredit
            // 
            this.alstCredit.Location = new System.Drawing.Point(400, 247);
            this.alstCredit.Name = "alstCredit";
            this.alstCredit.SelId = 0;
            this.alstCredit.SelText = "";
            this.alstCredit.SelText2 = "";
            this.alstCredit.ShowDefault = false;
            this.alstCredit.Size = new System.Drawing.Size(295, 29);
            this.alstCredit.TabIndex = 8;
            this.alstCredit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCredit_SelIndexChanged);
            this.alstCredit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCredit_ShowList);
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(400, 346);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(295, 23);
            this.txtVchFlag.TabIndex = 11;
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // alstDebit
            // 
            this.alstDebit.Location = new System.Drawing.Point(400, 216);
            this.alstDebit.Name = "alstDebit";
            this.alstDebit.SelId = 0;
            this.alstDebit.SelText = "";
            this.alstDebit.SelText2 = "";
            this.alstDebit.ShowDefault = false;
            this.alstDebit.Size = new System.Drawing.Size(295, 32);
            this.alstDebit.TabIndex = 7;
            this.alstDebit.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstDebit_SelIndexChanged);
            this.alstDebit.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstJournal_ShowList);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(400, 378);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(339, 381);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";
            // 
            // txtReceiptClsgBal
            // 
            this.txtReceiptClsgBal.Location = new System.Drawing.Point(762, 251);
            this.txtReceiptClsgBal.Name = "txtReceiptClsgBal";
            this.txtReceiptClsgBal.ReadOnly = true;
            this.txtReceiptClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtReceiptClsgBal.TabIndex = 5;
            this.txtReceiptClsgBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIncomecClsgBal
            // 
            this.txtIncomecClsgBal.Location = new System.Drawing.Point(762, 216);
            this.txtIncomecClsgBal.Name = "txtIncomecClsgBal";
            this.txtIncomecClsgBal.ReadOnly = true;
            this.txtIncomecClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtIncomecClsgBal.TabIndex = 3;
            this.txtIncomecClsgBal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(485, 148);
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
            this.txtPVoucherType.Location = new System.Drawing.Point(456, 148);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(27, 24);
            this.txtPVoucherType.TabIndex = 1;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(542, 148);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(87, 24);
            this.txtRcptNumber.TabIndex = 4;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(630, 148);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(65, 24);
            this.txtVType.TabIndex = 5;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(400, 148);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(253, 151);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(400, 287);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(295, 24);
            this.txtAmt.TabIndex = 9;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(356, 186);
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
            this.label9.Location = new System.Drawing.Point(336, 289);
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
            this.label3.Location = new System.Drawing.Point(300, 222);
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
            this.label1.Location = new System.Drawing.Point(297, 257);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Credit Account:";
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
            this.pnlFooter.TabIndex = 42;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(231, 15);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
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
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "JOURNAL NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmJournalNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmJournalNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmJournalNew_Load);
            this.Activated += new System.EventHandler(this.frmJournalNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmJournalNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmJournalNew_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmJournalNew_KeyDown);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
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
        private System.Windows.Forms.GroupBox gbMain;
        private ObbeNix.ObbeNix alstDebit;
        private ObbeNix.ObbeNix alstCredit;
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
    }
}
