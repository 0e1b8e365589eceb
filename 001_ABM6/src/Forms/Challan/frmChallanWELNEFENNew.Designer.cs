namespace ABM_6.Forms.Challan
{
    partial class frmChallanWELNEFENNew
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstBaleNo = new System.Windows.Forms.CheckedListBox();
            this.label30 = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label35 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.label34 = new System.Windows.Forms.Label();
            this.txtBales = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNoOfBale = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnOrde = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txteditOrderId = new System.Windows.Forms.TextBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtpendingqty = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtrcvdqty = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtOrderqty = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtPcsMtrs = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.txtHistory = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtPcsHistory = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOrefNo = new System.Windows.Forms.TextBox();
            this.txtpymtterms = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.txtAccNo = new System.Windows.Forms.TextBox();
            this.txtAcceptanceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbMain.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox1.Controls.Add(this.lstBaleNo);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.alstHaste);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.txtBales);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtNoOfBale);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cmbPCSMtrs);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtMtrs);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.btnOrde);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtOrderNo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtRemarks);
            this.groupBox1.Controls.Add(this.txteditOrderId);
            this.groupBox1.Controls.Add(this.cmbUnit);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtpendingqty);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtrcvdqty);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtOrderqty);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtRate);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lblHeader);
            this.groupBox1.Controls.Add(this.txtPcsMtrs);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Location = new System.Drawing.Point(12, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(558, 408);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // lstBaleNo
            // 
            this.lstBaleNo.FormattingEnabled = true;
            this.lstBaleNo.Location = new System.Drawing.Point(66, 350);
            this.lstBaleNo.Name = "lstBaleNo";
            this.lstBaleNo.Size = new System.Drawing.Size(286, 57);
            this.lstBaleNo.TabIndex = 82;
            this.lstBaleNo.SelectedIndexChanged += new System.EventHandler(this.lstBaleNo_SelectedIndexChanged);
            this.lstBaleNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstBaleNo_MouseDown);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(5, 358);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(58, 13);
            this.label30.TabIndex = 83;
            this.label30.Text = "Bale Nos.:";
            // 
            // alstAgent
            // 
            this.alstAgent.BackColor = System.Drawing.Color.White;
            this.alstAgent.DescriptionWidth = 203;
            this.alstAgent.FlagEscape = false;
            this.alstAgent.FlagSetDefault = false;
            this.alstAgent.FlagShow = false;
            this.alstAgent.FlagValueMember = false;
            this.alstAgent.GrpNo = null;
            this.alstAgent.Location = new System.Drawing.Point(117, 281);
            this.alstAgent.ModelNo = "41";
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = ((int)(0));
            this.alstAgent.SelText = null;
            this.alstAgent.Size = new System.Drawing.Size(241, 34);
            this.alstAgent.TabIndex = 65;
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.SystemColors.Control;
            this.label35.Location = new System.Drawing.Point(63, 292);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(37, 13);
            this.label35.TabIndex = 66;
            this.label35.Text = "Agent";
            // 
            // alstHaste
            // 
            this.alstHaste.BackColor = System.Drawing.Color.White;
            this.alstHaste.DescriptionWidth = 203;
            this.alstHaste.FlagEscape = false;
            this.alstHaste.FlagSetDefault = false;
            this.alstHaste.FlagShow = false;
            this.alstHaste.FlagValueMember = false;
            this.alstHaste.GrpNo = null;
            this.alstHaste.Location = new System.Drawing.Point(117, 305);
            this.alstHaste.ModelNo = "31";
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.SelId = ((int)(0));
            this.alstHaste.SelText = null;
            this.alstHaste.Size = new System.Drawing.Size(243, 38);
            this.alstHaste.TabIndex = 63;
            this.alstHaste.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstHaste_ShowList);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.BackColor = System.Drawing.SystemColors.Control;
            this.label34.Location = new System.Drawing.Point(63, 316);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(40, 13);
            this.label34.TabIndex = 64;
            this.label34.Text = "Haste ";
            // 
            // txtBales
            // 
            this.txtBales.BackColor = System.Drawing.Color.White;
            this.txtBales.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtBales.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBales.Location = new System.Drawing.Point(204, 331);
            this.txtBales.Name = "txtBales";
            this.txtBales.ReadOnly = true;
            this.txtBales.Size = new System.Drawing.Size(37, 20);
            this.txtBales.TabIndex = 61;
            this.txtBales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.SystemColors.Control;
            this.label14.Enabled = false;
            this.label14.Location = new System.Drawing.Point(120, 334);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 13);
            this.label14.TabIndex = 62;
            this.label14.Text = "Total Bales Issue:";
            // 
            // txtNoOfBale
            // 
            this.txtNoOfBale.BackColor = System.Drawing.Color.White;
            this.txtNoOfBale.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtNoOfBale.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNoOfBale.Location = new System.Drawing.Point(81, 331);
            this.txtNoOfBale.Name = "txtNoOfBale";
            this.txtNoOfBale.ReadOnly = true;
            this.txtNoOfBale.Size = new System.Drawing.Size(37, 20);
            this.txtNoOfBale.TabIndex = 59;
            this.txtNoOfBale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.SystemColors.Control;
            this.label19.Enabled = false;
            this.label19.Location = new System.Drawing.Point(7, 334);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(66, 13);
            this.label19.TabIndex = 60;
            this.label19.Text = "Total Bales :";
            // 
            // cmbPCSMtrs
            // 
            this.cmbPCSMtrs.BackColor = System.Drawing.Color.White;
            this.cmbPCSMtrs.FormattingEnabled = true;
            this.cmbPCSMtrs.Items.AddRange(new object[] {
            "Pcs",
            "Mtrs"});
            this.cmbPCSMtrs.Location = new System.Drawing.Point(363, 331);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Size = new System.Drawing.Size(52, 21);
            this.cmbPCSMtrs.TabIndex = 57;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.SystemColors.Control;
            this.label26.Location = new System.Drawing.Point(198, 339);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(0, 13);
            this.label26.TabIndex = 58;
            // 
            // txtMtrs
            // 
            this.txtMtrs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMtrs.BackColor = System.Drawing.Color.White;
            this.txtMtrs.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtMtrs.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMtrs.Location = new System.Drawing.Point(273, 179);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Size = new System.Drawing.Size(68, 20);
            this.txtMtrs.TabIndex = 56;
            this.txtMtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.SystemColors.Control;
            this.label21.Location = new System.Drawing.Point(250, 183);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 13);
            this.label21.TabIndex = 55;
            this.label21.Text = "Mtrs";
            // 
            // btnOrde
            // 
            this.btnOrde.BackColor = System.Drawing.SystemColors.Control;
            this.btnOrde.ForeColor = System.Drawing.Color.Black;
            this.btnOrde.Location = new System.Drawing.Point(456, 222);
            this.btnOrde.Name = "btnOrde";
            this.btnOrde.Size = new System.Drawing.Size(57, 25);
            this.btnOrde.TabIndex = 17;
            this.btnOrde.Text = "Order";
            this.btnOrde.UseVisualStyleBackColor = false;
            this.btnOrde.Click += new System.EventHandler(this.btnOrde_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.SystemColors.Control;
            this.label17.Enabled = false;
            this.label17.Location = new System.Drawing.Point(4, 159);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 13);
            this.label17.TabIndex = 53;
            this.label17.Text = "Order No.";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.BackColor = System.Drawing.Color.White;
            this.txtOrderNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOrderNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtOrderNo.Enabled = false;
            this.txtOrderNo.Location = new System.Drawing.Point(64, 156);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(148, 20);
            this.txtOrderNo.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Location = new System.Drawing.Point(216, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 51;
            this.label6.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.BackColor = System.Drawing.Color.White;
            this.txtRemarks.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRemarks.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRemarks.Location = new System.Drawing.Point(274, 156);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(240, 20);
            this.txtRemarks.TabIndex = 28;
            // 
            // txteditOrderId
            // 
            this.txteditOrderId.Enabled = false;
            this.txteditOrderId.Location = new System.Drawing.Point(365, 255);
            this.txteditOrderId.Name = "txteditOrderId";
            this.txteditOrderId.Size = new System.Drawing.Size(111, 20);
            this.txteditOrderId.TabIndex = 50;
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(320, 203);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(112, 21);
            this.cmbUnit.TabIndex = 21;
            this.cmbUnit.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Location = new System.Drawing.Point(320, 159);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 46;
            this.label13.Text = "Pending Qty.";
            this.label13.Visible = false;
            // 
            // txtpendingqty
            // 
            this.txtpendingqty.BackColor = System.Drawing.SystemColors.Window;
            this.txtpendingqty.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtpendingqty.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtpendingqty.Enabled = false;
            this.txtpendingqty.Location = new System.Drawing.Point(393, 155);
            this.txtpendingqty.Name = "txtpendingqty";
            this.txtpendingqty.Size = new System.Drawing.Size(39, 20);
            this.txtpendingqty.TabIndex = 47;
            this.txtpendingqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtpendingqty.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.SystemColors.Control;
            this.label11.Location = new System.Drawing.Point(437, 159);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 44;
            this.label11.Text = "Received  Qty.";
            this.label11.Visible = false;
            // 
            // txtrcvdqty
            // 
            this.txtrcvdqty.BackColor = System.Drawing.SystemColors.Window;
            this.txtrcvdqty.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtrcvdqty.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtrcvdqty.Enabled = false;
            this.txtrcvdqty.Location = new System.Drawing.Point(517, 155);
            this.txtrcvdqty.Name = "txtrcvdqty";
            this.txtrcvdqty.Size = new System.Drawing.Size(36, 20);
            this.txtrcvdqty.TabIndex = 45;
            this.txtrcvdqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtrcvdqty.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.SystemColors.Control;
            this.label10.Location = new System.Drawing.Point(320, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 41;
            this.label10.Text = "Order  Qty.";
            this.label10.Visible = false;
            // 
            // txtOrderqty
            // 
            this.txtOrderqty.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderqty.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtOrderqty.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtOrderqty.Enabled = false;
            this.txtOrderqty.Location = new System.Drawing.Point(382, 136);
            this.txtOrderqty.Name = "txtOrderqty";
            this.txtOrderqty.Size = new System.Drawing.Size(50, 20);
            this.txtOrderqty.TabIndex = 42;
            this.txtOrderqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrderqty.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.SystemColors.Control;
            this.label9.Location = new System.Drawing.Point(8, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 13);
            this.label9.TabIndex = 29;
            // 
            // txtRate
            // 
            this.txtRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRate.BackColor = System.Drawing.Color.White;
            this.txtRate.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtRate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRate.Location = new System.Drawing.Point(274, 202);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(59, 20);
            this.txtRate.TabIndex = 19;
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.SystemColors.Control;
            this.label22.Location = new System.Drawing.Point(240, 205);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(28, 13);
            this.label22.TabIndex = 27;
            this.label22.Text = "Rate";
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblHeader.Location = new System.Drawing.Point(8, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblHeader.Size = new System.Drawing.Size(542, 21);
            this.lblHeader.TabIndex = 31;
            this.lblHeader.Text = "ADD ITEM NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPcsMtrs
            // 
            this.txtPcsMtrs.BackColor = System.Drawing.Color.White;
            this.txtPcsMtrs.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtPcsMtrs.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPcsMtrs.Location = new System.Drawing.Point(426, 331);
            this.txtPcsMtrs.Name = "txtPcsMtrs";
            this.txtPcsMtrs.Size = new System.Drawing.Size(47, 20);
            this.txtPcsMtrs.TabIndex = 54;
            this.txtPcsMtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Location = new System.Drawing.Point(5, 183);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 13);
            this.label12.TabIndex = 38;
            this.label12.Text = "Pcs.";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(396, 221);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(57, 25);
            this.btnAdd.TabIndex = 16;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cmbGroup
            // 
            this.cmbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmbGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(64, 34);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(484, 21);
            this.cmbGroup.TabIndex = 6;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            this.cmbGroup.Leave += new System.EventHandler(this.cmbGroup_Leave);
            this.cmbGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbGroup_KeyDown);
            // 
            // gbMain
            // 
            this.gbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMain.BackColor = System.Drawing.SystemColors.Window;
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.txtid);
            this.gbMain.Controls.Add(this.dtpChallanDate);
            this.gbMain.Controls.Add(this.dtpDate);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.txtCustRefNo);
            this.gbMain.Controls.Add(this.txtAccNo);
            this.gbMain.Controls.Add(this.txtAcceptanceNo);
            this.gbMain.Controls.Add(this.txtSuffix);
            this.gbMain.Controls.Add(this.txtPrefix);
            this.gbMain.Controls.Add(this.label7);
            this.gbMain.Controls.Add(this.label5);
            this.gbMain.Controls.Add(this.label4);
            this.gbMain.Controls.Add(this.label3);
            this.gbMain.Controls.Add(this.label1);
            this.gbMain.Location = new System.Drawing.Point(7, 8);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1170, 668);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.txtCity);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.txtTransport);
            this.gbWork.Controls.Add(this.txtDeliveryAt);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtOrefNo);
            this.gbWork.Controls.Add(this.txtpymtterms);
            this.gbWork.Controls.Add(this.txtpymtdays);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Location = new System.Drawing.Point(7, 124);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1158, 562);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.SystemColors.Control;
            this.label16.Enabled = false;
            this.label16.Location = new System.Drawing.Point(276, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(26, 13);
            this.label16.TabIndex = 50;
            this.label16.Text = "City";
            this.label16.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.SystemColors.Control;
            this.label15.Location = new System.Drawing.Point(6, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(51, 13);
            this.label15.TabIndex = 51;
            this.label15.Text = "Party  A/c.";
            // 
            // txtCity
            // 
            this.txtCity.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.txtCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCity.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCity.Enabled = false;
            this.txtCity.Location = new System.Drawing.Point(306, 49);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(289, 20);
            this.txtCity.TabIndex = 52;
            this.txtCity.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.chkPrintPreview);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(3, 16);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1164, 29);
            this.pnlHeader.TabIndex = 35;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(1120, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(42, 20);
            this.chkPrintPreview.TabIndex = 68;
            this.chkPrintPreview.Text = "P";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.CheckedChanged += new System.EventHandler(this.chkPrintPreview_CheckedChanged);
            // 
            // txtid
            // 
            this.txtid.BackColor = System.Drawing.Color.White;
            this.txtid.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtid.Enabled = false;
            this.txtid.Location = new System.Drawing.Point(371, 17);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(35, 20);
            this.txtid.TabIndex = 67;
            this.txtid.TabStop = false;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.Location = new System.Drawing.Point(517, 48);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Size = new System.Drawing.Size(91, 20);
            this.dtpChallanDate.TabIndex = 64;
            this.dtpChallanDate.Leave += new System.EventHandler(this.dtpChallanDate_Leave);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(517, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(91, 20);
            this.dtpDate.TabIndex = 63;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFooter.Controls.Add(this.txtHistory);
            this.pnlFooter.Controls.Add(this.label32);
            this.pnlFooter.Controls.Add(this.label31);
            this.pnlFooter.Controls.Add(this.txtPcsHistory);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(3, 570);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1164, 95);
            this.pnlFooter.TabIndex = 1;
            // 
            // txtHistory
            // 
            this.txtHistory.BackColor = System.Drawing.Color.White;
            this.txtHistory.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtHistory.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtHistory.Enabled = false;
            this.txtHistory.Location = new System.Drawing.Point(508, 44);
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.Size = new System.Drawing.Size(123, 20);
            this.txtHistory.TabIndex = 55;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.SystemColors.Control;
            this.label32.Location = new System.Drawing.Point(405, 48);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 13);
            this.label32.TabIndex = 54;
            this.label32.Text = "Total History Mtrs";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.SystemColors.Control;
            this.label31.Location = new System.Drawing.Point(374, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(129, 13);
            this.label31.TabIndex = 53;
            this.label31.Text = "Total History Pcs / Mtrs";
            // 
            // txtPcsHistory
            // 
            this.txtPcsHistory.BackColor = System.Drawing.Color.White;
            this.txtPcsHistory.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtPcsHistory.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPcsHistory.Enabled = false;
            this.txtPcsHistory.Location = new System.Drawing.Point(508, 20);
            this.txtPcsHistory.Name = "txtPcsHistory";
            this.txtPcsHistory.Size = new System.Drawing.Size(123, 20);
            this.txtPcsHistory.TabIndex = 52;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(661, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 43);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "Exit";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(844, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(69, 43);
            this.btnSave.TabIndex = 51;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // alstItem
            // 
            this.alstItem.BackColor = System.Drawing.Color.White;
            this.alstItem.ColumnHeader = null;
            this.alstItem.DescriptionWidth = 185;
            this.alstItem.FlagEscape = false;
            this.alstItem.FlagSetDefault = false;
            this.alstItem.FlagShow = false;
            this.alstItem.FlagValueMember = false;
            this.alstItem.ItemNameWidth = 302;
            this.alstItem.Location = new System.Drawing.Point(11, 73);
            this.alstItem.ModelNo = "31";
            this.alstItem.Name = "alstItem";
            this.alstItem.SelId = ((int)(0));
            this.alstItem.SelText = null;
            this.alstItem.Size = new System.Drawing.Size(357, 33);
            this.alstItem.TabIndex = 25;
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.alstItem_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // alstCustomer
            // 
            this.alstCustomer.BackColor = System.Drawing.Color.White;
            this.alstCustomer.DescriptionWidth = 222;
            this.alstCustomer.FlagEscape = false;
            this.alstCustomer.FlagSetDefault = false;
            this.alstCustomer.FlagShow = false;
            this.alstCustomer.FlagValueMember = false;
            this.alstCustomer.GrpNo = null;
            this.alstCustomer.Location = new System.Drawing.Point(8, 37);
            this.alstCustomer.ModelNo = "31";
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = ((int)(0));
            this.alstCustomer.SelText = null;
            this.alstCustomer.Size = new System.Drawing.Size(357, 34);
            this.alstCustomer.TabIndex = 5;
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            // 
            // txtTransport
            // 
            this.txtTransport.BackColor = System.Drawing.Color.White;
            this.txtTransport.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTransport.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTransport.Location = new System.Drawing.Point(672, 23);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(192, 20);
            this.txtTransport.TabIndex = 17;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.BackColor = System.Drawing.Color.White;
            this.txtDeliveryAt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDeliveryAt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDeliveryAt.Location = new System.Drawing.Point(913, 23);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Size = new System.Drawing.Size(237, 20);
            this.txtDeliveryAt.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(612, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Transport :";
            // 
            // txtOrefNo
            // 
            this.txtOrefNo.BackColor = System.Drawing.Color.White;
            this.txtOrefNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOrefNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtOrefNo.Location = new System.Drawing.Point(672, 51);
            this.txtOrefNo.Name = "txtOrefNo";
            this.txtOrefNo.Size = new System.Drawing.Size(125, 20);
            this.txtOrefNo.TabIndex = 25;
            // 
            // txtpymtterms
            // 
            this.txtpymtterms.BackColor = System.Drawing.Color.White;
            this.txtpymtterms.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtpymtterms.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtpymtterms.Location = new System.Drawing.Point(307, 17);
            this.txtpymtterms.Name = "txtpymtterms";
            this.txtpymtterms.Size = new System.Drawing.Size(141, 20);
            this.txtpymtterms.TabIndex = 13;
            // 
            // txtpymtdays
            // 
            this.txtpymtdays.BackColor = System.Drawing.Color.White;
            this.txtpymtdays.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtpymtdays.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtpymtdays.Location = new System.Drawing.Point(720, 97);
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Size = new System.Drawing.Size(69, 20);
            this.txtpymtdays.TabIndex = 15;
            this.txtpymtdays.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.SystemColors.Control;
            this.label8.Location = new System.Drawing.Point(517, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "Due Days    (Option Option Option Option)";
            this.label8.Visible = false;
            // 
            // txtCustRefNo
            // 
            this.txtCustRefNo.BackColor = System.Drawing.Color.White;
            this.txtCustRefNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustRefNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCustRefNo.Location = new System.Drawing.Point(305, 95);
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Size = new System.Drawing.Size(141, 20);
            this.txtCustRefNo.TabIndex = 14;
            // 
            // txtAccNo
            // 
            this.txtAccNo.BackColor = System.Drawing.Color.White;
            this.txtAccNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAccNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAccNo.Location = new System.Drawing.Point(11, 48);
            this.txtAccNo.MaxLength = 10;
            this.txtAccNo.Name = "txtAccNo";
            this.txtAccNo.Size = new System.Drawing.Size(75, 20);
            this.txtAccNo.TabIndex = 1;
            this.txtAccNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAccNo.TextChanged += new System.EventHandler(this.txtAccNo_TextChanged);
            // 
            // txtAcceptanceNo
            // 
            this.txtAcceptanceNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAcceptanceNo.BackColor = System.Drawing.Color.White;
            this.txtAcceptanceNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAcceptanceNo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAcceptanceNo.Location = new System.Drawing.Point(143, 48);
            this.txtAcceptanceNo.Name = "txtAcceptanceNo";
            this.txtAcceptanceNo.ReadOnly = true;
            this.txtAcceptanceNo.Size = new System.Drawing.Size(122, 20);
            this.txtAcceptanceNo.TabIndex = 3;
            // 
            // txtSuffix
            // 
            this.txtSuffix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSuffix.Location = new System.Drawing.Point(92, 48);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(45, 20);
            this.txtSuffix.TabIndex = 2;
            this.txtSuffix.Tag = "@N.V.";
            this.txtSuffix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPrefix
            // 
            this.txtPrefix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrefix.Location = new System.Drawing.Point(12, 17);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(153, 20);
            this.txtPrefix.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.Location = new System.Drawing.Point(261, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Ref No.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Location = new System.Drawing.Point(517, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Date";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(8, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Bill No. Pre/No./Suf. / No.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(613, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Dispatch :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(261, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Terms :";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.txtP);
            this.groupBox2.Controls.Add(this.txtTotal);
            this.groupBox2.Location = new System.Drawing.Point(576, 145);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(570, 411);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9.750001F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.750001F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridView1.Location = new System.Drawing.Point(2, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(563, 356);
            this.dataGridView1.TabIndex = 48;
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // txtP
            // 
            this.txtP.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.txtP.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtP.Location = new System.Drawing.Point(453, 383);
            this.txtP.Name = "txtP";
            this.txtP.ReadOnly = true;
            this.txtP.Size = new System.Drawing.Size(28, 20);
            this.txtP.TabIndex = 69;
            this.txtP.TabStop = false;
            this.txtP.Visible = false;
            // 
            // txtTotal
            // 
            this.txtTotal.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.txtTotal.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtTotal.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTotal.Location = new System.Drawing.Point(411, 375);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(28, 20);
            this.txtTotal.TabIndex = 70;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.SystemColors.Control;
            this.label18.Location = new System.Drawing.Point(806, 83);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 13);
            this.label18.TabIndex = 69;
            this.label18.Text = "Customer & P.O.";
            this.label18.Visible = false;
            // 
            // frmChallanWELNEFENNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1184, 687);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmChallanWELNEFENNew";
            this.Text = "Challan [ WELNEFEN ] Create / Edit";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmChallanWELNEFENNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmChallanWELNEFENNew_KeyDown);
            // The handlers of its pieces that the twin entries (frmInvoiceWELNEFENNew,
            // frmOrderWELNEFENNew) wire as well.
            this.Activated += new System.EventHandler(this.frmChallanWELNEFENNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmChallanWELNEFENNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmChallanWELNEFENNew_KeyPress);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.lstBaleNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstBaleNo_KeyPress);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtNoOfBale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNoOfBale_KeyPress);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtPcsMtrs;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.TextBox txtAccNo;
        private System.Windows.Forms.TextBox txtAcceptanceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtOrefNo;
        private System.Windows.Forms.Button btnOrde;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txteditOrderId;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtpendingqty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtrcvdqty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrderqty;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtpymtterms;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtBales;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtNoOfBale;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label35;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckedListBox lstBaleNo;
        private System.Windows.Forms.TextBox txtPcsHistory;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtHistory;
    }
}
