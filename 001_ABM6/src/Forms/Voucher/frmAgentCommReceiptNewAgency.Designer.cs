namespace ABM_6.Forms.Voucher
{
    partial class frmAgentCommReceiptNewAgency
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
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbCashBank = new System.Windows.Forms.ComboBox();
            this.cmbAccName = new System.Windows.Forms.ComboBox();
            this.txtPymtClsgBal = new System.Windows.Forms.TextBox();
            this.txtExpcClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAmt1 = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.alstAccount5 = new ObbeNix.ObbeNix();
            this.txtAmt5 = new System.Windows.Forms.TextBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.GrpBank = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtDrawnOn = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpChqDate = new System.Windows.Forms.DateTimePicker();
            this.txtchqNo = new System.Windows.Forms.TextBox();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtAmt4 = new System.Windows.Forms.TextBox();
            this.txtAmt3 = new System.Windows.Forms.TextBox();
            this.txtAmt2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.alstAccount4 = new ObbeNix.ObbeNix();
            this.alstAccount3 = new ObbeNix.ObbeNix();
            this.alstAccount2 = new ObbeNix.ObbeNix();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.GrpBank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(371, 41);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(306, 23);
            this.dtpDate.TabIndex = 0;
            // 
            // cmbCashBank
            // 
            this.cmbCashBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBank.FormattingEnabled = true;
            this.cmbCashBank.Location = new System.Drawing.Point(371, 92);
            this.cmbCashBank.Name = "cmbCashBank";
            this.cmbCashBank.Size = new System.Drawing.Size(307, 24);
            this.cmbCashBank.TabIndex = 2;
            this.cmbCashBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // cmbAccName
            // 
            this.cmbAccName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccName.FormattingEnabled = true;
            this.cmbAccName.Location = new System.Drawing.Point(865, 119);
            this.cmbAccName.Name = "cmbAccName";
            this.cmbAccName.Size = new System.Drawing.Size(295, 24);
            this.cmbAccName.TabIndex = 21;
            this.cmbAccName.Visible = false;
            // 
            // txtPymtClsgBal
            // 
            this.txtPymtClsgBal.Location = new System.Drawing.Point(883, 89);
            this.txtPymtClsgBal.Name = "txtPymtClsgBal";
            this.txtPymtClsgBal.Size = new System.Drawing.Size(98, 23);
            this.txtPymtClsgBal.TabIndex = 22;
            this.txtPymtClsgBal.Visible = false;
            // 
            // txtExpcClsgBal
            // 
            this.txtExpcClsgBal.Location = new System.Drawing.Point(883, 60);
            this.txtExpcClsgBal.Name = "txtExpcClsgBal";
            this.txtExpcClsgBal.Size = new System.Drawing.Size(98, 23);
            this.txtExpcClsgBal.TabIndex = 23;
            this.txtExpcClsgBal.Visible = false;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(457, 15);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 23);
            this.txtRcptNo.TabIndex = 18;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(427, 15);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(29, 23);
            this.txtPVoucherType.TabIndex = 17;
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(514, 15);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(80, 23);
            this.txtRcptNumber.TabIndex = 19;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(597, 15);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(80, 23);
            this.txtVType.TabIndex = 20;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(371, 15);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 23);
            this.txtPvoucherNo.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(225, 18);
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
            this.label5.Location = new System.Drawing.Point(225, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // txtAmt1
            // 
            this.txtAmt1.Location = new System.Drawing.Point(683, 94);
            this.txtAmt1.Name = "txtAmt1";
            this.txtAmt1.Size = new System.Drawing.Size(99, 23);
            this.txtAmt1.TabIndex = 3;
            this.txtAmt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt1.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtAmt1.Leave += new System.EventHandler(this.txtAmt1_Leave);
            this.txtAmt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.alstAccount5);
            this.gbWork.Controls.Add(this.txtAmt5);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.GrpBank);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.txtTotalAmount);
            this.gbWork.Controls.Add(this.textBox1);
            this.gbWork.Controls.Add(this.textBox2);
            this.gbWork.Controls.Add(this.txtAmt4);
            this.gbWork.Controls.Add(this.txtAmt3);
            this.gbWork.Controls.Add(this.txtAmt2);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.alstAccount4);
            this.gbWork.Controls.Add(this.alstAccount3);
            this.gbWork.Controls.Add(this.alstAccount2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbCashBank);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.txtPymtClsgBal);
            this.gbWork.Controls.Add(this.txtExpcClsgBal);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt1);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.cmbAccName);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // 
            // alstAccount5
            // 
            this.alstAccount5.Location = new System.Drawing.Point(371, 197);
            this.alstAccount5.Name = "alstAccount5";
            this.alstAccount5.SelId = 0;
            this.alstAccount5.SelText = "";
            this.alstAccount5.SelText2 = "";
            this.alstAccount5.ShowDefault = false;
            this.alstAccount5.Size = new System.Drawing.Size(307, 31);
            this.alstAccount5.TabIndex = 57;
            this.alstAccount5.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount5_SelIndexChanged);
            this.alstAccount5.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount5_ShowList);
            // 
            // txtAmt5
            // 
            this.txtAmt5.Location = new System.Drawing.Point(683, 202);
            this.txtAmt5.Name = "txtAmt5";
            this.txtAmt5.Size = new System.Drawing.Size(99, 23);
            this.txtAmt5.TabIndex = 7;
            this.txtAmt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt5.TextChanged += new System.EventHandler(this.txtAmt5_TextChanged);
            this.txtAmt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt5_KeyPress);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(371, 67);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(307, 22);
            this.alstCustomer.TabIndex = 1;
            this.alstCustomer.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(681, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 17);
            this.label8.TabIndex = 55;
            this.label8.Text = "Bank Date:";
            this.label8.Visible = false;
            // 
            // GrpBank
            // 
            this.GrpBank.Controls.Add(this.label6);
            this.GrpBank.Controls.Add(this.label16);
            this.GrpBank.Controls.Add(this.txtBranch);
            this.GrpBank.Controls.Add(this.txtDrawnOn);
            this.GrpBank.Controls.Add(this.label14);
            this.GrpBank.Controls.Add(this.label2);
            this.GrpBank.Controls.Add(this.dtpChqDate);
            this.GrpBank.Controls.Add(this.txtchqNo);
            this.GrpBank.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.GrpBank.ForeColor = System.Drawing.Color.IndianRed;
            this.GrpBank.Location = new System.Drawing.Point(263, 270);
            this.GrpBank.Name = "GrpBank";
            this.GrpBank.Size = new System.Drawing.Size(496, 54);
            this.GrpBank.TabIndex = 9;
            this.GrpBank.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(157, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 51;
            this.label6.Text = "Date:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(27, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 17);
            this.label16.TabIndex = 50;
            this.label16.Text = "Cheque No:";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(366, 27);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(128, 24);
            this.txtBranch.TabIndex = 3;
            this.txtBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranch_KeyDown);
            // 
            // txtDrawnOn
            // 
            this.txtDrawnOn.Location = new System.Drawing.Point(237, 27);
            this.txtDrawnOn.Name = "txtDrawnOn";
            this.txtDrawnOn.Size = new System.Drawing.Size(128, 24);
            this.txtDrawnOn.TabIndex = 2;
            this.txtDrawnOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDrawnOn_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Purple;
            this.label14.Location = new System.Drawing.Point(259, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 17);
            this.label14.TabIndex = 49;
            this.label14.Text = "Drawn On:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(405, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 48;
            this.label2.Text = "Branch:";
            // 
            // dtpChqDate
            // 
            this.dtpChqDate.Checked = false;
            this.dtpChqDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChqDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChqDate.Location = new System.Drawing.Point(137, 27);
            this.dtpChqDate.Name = "dtpChqDate";
            this.dtpChqDate.Size = new System.Drawing.Size(99, 24);
            this.dtpChqDate.TabIndex = 1;
            // 
            // txtchqNo
            // 
            this.txtchqNo.Location = new System.Drawing.Point(2, 27);
            this.txtchqNo.Name = "txtchqNo";
            this.txtchqNo.Size = new System.Drawing.Size(134, 24);
            this.txtchqNo.TabIndex = 0;
            this.txtchqNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtchqNo_KeyPress);
            // 
            // dtpbankdate
            // 
            this.dtpbankdate.Checked = false;
            this.dtpbankdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpbankdate.CustomFormat = "dd/MM/yyyy";
            this.dtpbankdate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.dtpbankdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbankdate.Location = new System.Drawing.Point(762, 252);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 54;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Location = new System.Drawing.Point(683, 229);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Size = new System.Drawing.Size(99, 23);
            this.txtTotalAmount.TabIndex = 43;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(53, 131);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(92, 23);
            this.textBox1.TabIndex = 9;
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(96, 107);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(30, 23);
            this.textBox2.TabIndex = 11;
            this.textBox2.Visible = false;
            // 
            // txtAmt4
            // 
            this.txtAmt4.Location = new System.Drawing.Point(683, 176);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(99, 23);
            this.txtAmt4.TabIndex = 6;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Location = new System.Drawing.Point(683, 149);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(99, 23);
            this.txtAmt3.TabIndex = 5;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Location = new System.Drawing.Point(683, 121);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(99, 23);
            this.txtAmt2.TabIndex = 4;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(225, 239);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 35;
            this.label4.Text = "Remarks :";
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(371, 170);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.SelText2 = "";
            this.alstAccount4.ShowDefault = false;
            this.alstAccount4.Size = new System.Drawing.Size(307, 31);
            this.alstAccount4.TabIndex = 13;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // alstAccount3
            // 
            this.alstAccount3.Location = new System.Drawing.Point(371, 143);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.SelText2 = "";
            this.alstAccount3.ShowDefault = false;
            this.alstAccount3.Size = new System.Drawing.Size(307, 29);
            this.alstAccount3.TabIndex = 14;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Location = new System.Drawing.Point(371, 116);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.SelText2 = "";
            this.alstAccount2.ShowDefault = false;
            this.alstAccount2.Size = new System.Drawing.Size(307, 31);
            this.alstAccount2.TabIndex = 15;
            this.alstAccount2.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount2_SelIndexChanged);
            this.alstAccount2.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount2_ShowList);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(18, 328);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(973, 225);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(20, 107);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 23);
            this.txtid.TabIndex = 10;
            this.txtid.Visible = false;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(371, 226);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(310, 49);
            this.txtRemarks.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(37, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 12;
            this.label9.Text = "Amount:";
            this.label9.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(225, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Supplier A/C Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(225, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Payment Type:";
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 2;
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
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(525, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(308, 8);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(425, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 1;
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
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(337, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "COMMISION RECEIPT NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmAgentCommReceiptNewAgency
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmAgentCommReceiptNewAgency";
            this.Text = "frmreceipt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmAgentCommReceiptNewAgency_Load);
            this.Activated += new System.EventHandler(this.frmAgentCommReceiptNewAgency_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAgentCommReceiptNewAgency_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAgentCommReceiptNewAgency_KeyPress);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.GrpBank.ResumeLayout(false);
            this.GrpBank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cmbCashBank;
        private System.Windows.Forms.ComboBox cmbAccName;
        private System.Windows.Forms.TextBox txtPymtClsgBal;
        private System.Windows.Forms.TextBox txtExpcClsgBal;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAmt1;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dataGridView1;
        private ObbeNix.ObbeNix alstAccount4;
        private ObbeNix.ObbeNix alstAccount3;
        private ObbeNix.ObbeNix alstAccount2;
        private System.Windows.Forms.TextBox txtAmt4;
        private System.Windows.Forms.TextBox txtAmt3;
        private System.Windows.Forms.TextBox txtAmt2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.GroupBox GrpBank;
        private System.Windows.Forms.DateTimePicker dtpChqDate;
        private System.Windows.Forms.TextBox txtchqNo;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNix alstAccount5;
        private System.Windows.Forms.TextBox txtAmt5;
    }
}
