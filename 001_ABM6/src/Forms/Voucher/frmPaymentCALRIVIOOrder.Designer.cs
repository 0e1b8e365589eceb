namespace ABM_6.Forms.Voucher
{
    partial class frmPaymentCALRIVIOOrder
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
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.alstAccount5 = new ObbeNix.ObbeNixGrid();
            this.txtAmt5 = new System.Windows.Forms.TextBox();
            this.GrpBank = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtDrawnOn = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpChqDate = new System.Windows.Forms.DateTimePicker();
            this.txtchqNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkRepairing = new System.Windows.Forms.CheckBox();
            this.chkAgainNumber = new System.Windows.Forms.CheckBox();
            this.alstAccount4 = new ObbeNix.ObbeNixGrid();
            this.txtAmt4 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.alstAccount3 = new ObbeNix.ObbeNixGrid();
            this.alstAccount2 = new ObbeNix.ObbeNixGrid();
            this.txtAmt3 = new System.Windows.Forms.TextBox();
            this.txtAmt2 = new System.Windows.Forms.TextBox();
            this.lblAccount3 = new System.Windows.Forms.Label();
            this.lblAccount2 = new System.Windows.Forms.Label();
            this.txtAmt1 = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmbTypeOfAdvance = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.alstcustomerNew = new ObbeNix.ObbeNixGrid();
            this.label23 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbPymtType = new System.Windows.Forms.ComboBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.GrpBank.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(138, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 17);
            this.label11.TabIndex = 3;
            this.label11.Text = "EntryNo:";
            // 
            // txtAmt
            // 
            this.txtAmt.Enabled = false;
            this.txtAmt.Location = new System.Drawing.Point(504, 218);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(93, 24);
            this.txtAmt.TabIndex = 22;
            this.txtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt.TextChanged += new System.EventHandler(this.txtAmt_TextChanged);
            this.txtAmt.Leave += new System.EventHandler(this.txtAmt_Leave);
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(345, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 6;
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
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1005, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(452, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(351, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 28);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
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
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "PAYMENT NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.alstAccount5);
            this.gbWork.Controls.Add(this.txtAmt5);
            this.gbWork.Controls.Add(this.GrpBank);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.chkRepairing);
            this.gbWork.Controls.Add(this.chkAgainNumber);
            this.gbWork.Controls.Add(this.alstAccount4);
            this.gbWork.Controls.Add(this.txtAmt4);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.alstAccount3);
            this.gbWork.Controls.Add(this.alstAccount2);
            this.gbWork.Controls.Add(this.txtAmt3);
            this.gbWork.Controls.Add(this.txtAmt2);
            this.gbWork.Controls.Add(this.lblAccount3);
            this.gbWork.Controls.Add(this.lblAccount2);
            this.gbWork.Controls.Add(this.txtAmt1);
            this.gbWork.Controls.Add(this.cmbType);
            this.gbWork.Controls.Add(this.cmbTypeOfAdvance);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.alstcustomerNew);
            this.gbWork.Controls.Add(this.label23);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbPymtType);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 47);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // alstAccount5
            // 
            this.alstAccount5.Location = new System.Drawing.Point(203, 191);
            this.alstAccount5.Name = "alstAccount5";
            this.alstAccount5.SelId = 0;
            this.alstAccount5.SelText = "";
            this.alstAccount5.Size = new System.Drawing.Size(295, 24);
            this.alstAccount5.TabIndex = 19;
            this.alstAccount5.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAccount5_SelIndexChanged);
            this.alstAccount5.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAccount5_ShowList);
            // 
            // txtAmt5
            // 
            this.txtAmt5.Location = new System.Drawing.Point(504, 191);
            this.txtAmt5.Name = "txtAmt5";
            this.txtAmt5.Size = new System.Drawing.Size(93, 24);
            this.txtAmt5.TabIndex = 20;
            this.txtAmt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt5.TextChanged += new System.EventHandler(this.txtAmt5_TextChanged);
            this.txtAmt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt5_KeyPress);
            // 
            // GrpBank
            // 
            this.GrpBank.Controls.Add(this.label6);
            this.GrpBank.Controls.Add(this.label16);
            this.GrpBank.Controls.Add(this.txtBranch);
            this.GrpBank.Controls.Add(this.txtDrawnOn);
            this.GrpBank.Controls.Add(this.label14);
            this.GrpBank.Controls.Add(this.label4);
            this.GrpBank.Controls.Add(this.dtpChqDate);
            this.GrpBank.Controls.Add(this.txtchqNo);
            this.GrpBank.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.GrpBank.ForeColor = System.Drawing.Color.IndianRed;
            this.GrpBank.Location = new System.Drawing.Point(622, 91);
            this.GrpBank.Name = "GrpBank";
            this.GrpBank.Size = new System.Drawing.Size(358, 144);
            this.GrpBank.TabIndex = 23;
            this.GrpBank.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(190, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "Chq Date:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(2, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "Cheque No:";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(87, 79);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(164, 24);
            this.txtBranch.TabIndex = 7;
            this.txtBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranch_KeyDown);
            // 
            // txtDrawnOn
            // 
            this.txtDrawnOn.Location = new System.Drawing.Point(87, 46);
            this.txtDrawnOn.Name = "txtDrawnOn";
            this.txtDrawnOn.Size = new System.Drawing.Size(164, 24);
            this.txtDrawnOn.TabIndex = 5;
            this.txtDrawnOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDrawnOn_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Purple;
            this.label14.Location = new System.Drawing.Point(7, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 17);
            this.label14.TabIndex = 4;
            this.label14.Text = "Drawn On:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(11, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "Branch:";
            // 
            // dtpChqDate
            // 
            this.dtpChqDate.Checked = false;
            this.dtpChqDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChqDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChqDate.Location = new System.Drawing.Point(256, 16);
            this.dtpChqDate.Name = "dtpChqDate";
            this.dtpChqDate.Size = new System.Drawing.Size(97, 24);
            this.dtpChqDate.TabIndex = 3;
            // 
            // txtchqNo
            // 
            this.txtchqNo.Location = new System.Drawing.Point(87, 16);
            this.txtchqNo.Name = "txtchqNo";
            this.txtchqNo.Size = new System.Drawing.Size(97, 24);
            this.txtchqNo.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(113, 194);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 17);
            this.label8.TabIndex = 27;
            this.label8.Text = "Other Charge:";
            // 
            // chkRepairing
            // 
            this.chkRepairing.AutoSize = true;
            this.chkRepairing.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkRepairing.Location = new System.Drawing.Point(622, 44);
            this.chkRepairing.Name = "chkRepairing";
            this.chkRepairing.Size = new System.Drawing.Size(135, 21);
            this.chkRepairing.TabIndex = 9;
            this.chkRepairing.Text = "Bill Clear Repairing";
            this.chkRepairing.UseVisualStyleBackColor = true;
            this.chkRepairing.CheckedChanged += new System.EventHandler(this.chkRepairing_CheckedChanged);
            // 
            // chkAgainNumber
            // 
            this.chkAgainNumber.AutoSize = true;
            this.chkAgainNumber.Checked = true;
            this.chkAgainNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAgainNumber.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkAgainNumber.Location = new System.Drawing.Point(504, 43);
            this.chkAgainNumber.Name = "chkAgainNumber";
            this.chkAgainNumber.Size = new System.Drawing.Size(112, 21);
            this.chkAgainNumber.TabIndex = 8;
            this.chkAgainNumber.Text = "Again Bill Clear";
            this.chkAgainNumber.UseVisualStyleBackColor = true;
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(203, 166);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.Size = new System.Drawing.Size(295, 24);
            this.alstAccount4.TabIndex = 17;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // txtAmt4
            // 
            this.txtAmt4.Location = new System.Drawing.Point(504, 166);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(93, 24);
            this.txtAmt4.TabIndex = 18;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(113, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 17);
            this.label7.TabIndex = 24;
            this.label7.Text = "Bank Charge:";
            // 
            // alstAccount3
            // 
            this.alstAccount3.Location = new System.Drawing.Point(203, 141);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.Size = new System.Drawing.Size(295, 24);
            this.alstAccount3.TabIndex = 15;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Location = new System.Drawing.Point(203, 116);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.Size = new System.Drawing.Size(295, 25);
            this.alstAccount2.TabIndex = 13;
            this.alstAccount2.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAccount2_SelIndexChanged);
            this.alstAccount2.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAccount2_ShowList);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Location = new System.Drawing.Point(504, 141);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(93, 24);
            this.txtAmt3.TabIndex = 16;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Location = new System.Drawing.Point(504, 116);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(93, 24);
            this.txtAmt2.TabIndex = 14;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // lblAccount3
            // 
            this.lblAccount3.AutoSize = true;
            this.lblAccount3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount3.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount3.Location = new System.Drawing.Point(164, 145);
            this.lblAccount3.Name = "lblAccount3";
            this.lblAccount3.Size = new System.Drawing.Size(35, 17);
            this.lblAccount3.TabIndex = 16;
            this.lblAccount3.Text = "TDS:";
            // 
            // lblAccount2
            // 
            this.lblAccount2.AutoSize = true;
            this.lblAccount2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount2.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount2.Location = new System.Drawing.Point(147, 120);
            this.lblAccount2.Name = "lblAccount2";
            this.lblAccount2.Size = new System.Drawing.Size(52, 17);
            this.lblAccount2.TabIndex = 13;
            this.lblAccount2.Text = "Comm :";
            // 
            // txtAmt1
            // 
            this.txtAmt1.Location = new System.Drawing.Point(504, 91);
            this.txtAmt1.Name = "txtAmt1";
            this.txtAmt1.Size = new System.Drawing.Size(93, 24);
            this.txtAmt1.TabIndex = 12;
            this.txtAmt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt1.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtAmt1.Leave += new System.EventHandler(this.txtAmt1_Leave);
            this.txtAmt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(203, 14);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(295, 23);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbTypeOfAdvance
            // 
            this.cmbTypeOfAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeOfAdvance.FormattingEnabled = true;
            this.cmbTypeOfAdvance.Location = new System.Drawing.Point(504, 14);
            this.cmbTypeOfAdvance.Name = "cmbTypeOfAdvance";
            this.cmbTypeOfAdvance.Size = new System.Drawing.Size(295, 23);
            this.cmbTypeOfAdvance.TabIndex = 2;
            this.cmbTypeOfAdvance.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(115, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Receipt Type";
            // 
            // alstcustomerNew
            // 
            this.alstcustomerNew.Location = new System.Drawing.Point(203, 66);
            this.alstcustomerNew.Name = "alstcustomerNew";
            this.alstcustomerNew.SelId = 0;
            this.alstcustomerNew.SelText = "";
            this.alstcustomerNew.Size = new System.Drawing.Size(295, 22);
            this.alstcustomerNew.TabIndex = 10;
            this.alstcustomerNew.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstcustomerNew_SelIndexChanged);
            this.alstcustomerNew.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstcustomerNew_ShowList);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label23.ForeColor = System.Drawing.Color.Purple;
            this.label23.Location = new System.Drawing.Point(139, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 17);
            this.label23.TabIndex = 8;
            this.label23.Text = "Account ";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(7, 246);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(998, 307);
            this.gbWork1.TabIndex = 24;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(9, 14);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(973, 287);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(394, 39);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(104, 24);
            this.dtpDate.TabIndex = 7;
            // 
            // cmbPymtType
            // 
            this.cmbPymtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPymtType.FormattingEnabled = true;
            this.cmbPymtType.Location = new System.Drawing.Point(203, 91);
            this.cmbPymtType.Name = "cmbPymtType";
            this.cmbPymtType.Size = new System.Drawing.Size(295, 23);
            this.cmbPymtType.TabIndex = 11;
            this.cmbPymtType.SelectedIndexChanged += new System.EventHandler(this.cmbPymtType_SelectedIndexChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(203, 218);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(295, 23);
            this.txtRemarks.TabIndex = 21;
            this.txtRemarks.Leave += new System.EventHandler(this.txtRemarks_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(142, 221);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "Remark:";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(203, 39);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 4;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(260, 39);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(82, 24);
            this.txtRcptNumber.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(103, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "Payment Type:";
            // 
            // frmPaymentCALRIVIOOrder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Name = "frmPaymentCALRIVIOOrder";
            this.Text = "frmPaymentCALRIVIOOrder";
            this.Load += new System.EventHandler(this.frmPaymentCALRIVIOOrder_Load);
            this.Activated += new System.EventHandler(this.frmPaymentCALRIVIOOrder_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPaymentCALRIVIOOrder_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPaymentCALRIVIOOrder_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.GrpBank.ResumeLayout(false);
            this.GrpBank.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbPymtType;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox GrpBank;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpChqDate;
        private System.Windows.Forms.TextBox txtchqNo;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTypeOfAdvance;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtAmt1;
        private System.Windows.Forms.TextBox txtAmt3;
        private System.Windows.Forms.TextBox txtAmt2;
        private System.Windows.Forms.Label lblAccount3;
        private System.Windows.Forms.Label lblAccount2;
        private ObbeNix.ObbeNixGrid alstAccount3;
        private ObbeNix.ObbeNixGrid alstAccount2;
        private ObbeNix.ObbeNixGrid alstAccount4;
        private System.Windows.Forms.TextBox txtAmt4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAgainNumber;
        private System.Windows.Forms.CheckBox chkRepairing;
        private ObbeNix.ObbeNixGrid alstAccount5;
        private System.Windows.Forms.TextBox txtAmt5;
        private System.Windows.Forms.Label label8;
    }
}
