namespace ABM_6.Forms.Process
{
    partial class frmProcess3RTTNew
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.txtPackingCharges = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label1121 = new System.Windows.Forms.Label();
            this.alstQuality = new ObbeNix.WeldanoItemListGrid();
            this.txtPendingMtrs = new System.Windows.Forms.TextBox();
            this.txtTotalPrintMtrs = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTotalMtrs = new System.Windows.Forms.TextBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkClear = new System.Windows.Forms.CheckBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtFoldMtrs = new System.Windows.Forms.TextBox();
            this.txtFold = new System.Windows.Forms.TextBox();
            this.txtMachineNo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtPrintMtrs = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDesign = new System.Windows.Forms.Label();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtJobNo = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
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
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.txtPackingCharges);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // txtPackingCharges
            // 
            this.txtPackingCharges.Enabled = false;
            this.txtPackingCharges.Location = new System.Drawing.Point(712, 10);
            this.txtPackingCharges.Name = "txtPackingCharges";
            this.txtPackingCharges.Size = new System.Drawing.Size(179, 20);
            this.txtPackingCharges.TabIndex = 211;
            this.txtPackingCharges.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(511, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(411, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.alstTrasport);
            this.pnlHeader.Controls.Add(this.label5);
            this.pnlHeader.Controls.Add(this.label10);
            this.pnlHeader.Controls.Add(this.btnTransport);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(347, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(416, 35);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "PRINT//DYED REPORT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTrasport.Location = new System.Drawing.Point(659, 17);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.SelId = ((int)(0));
            this.alstTrasport.SelText = "";
            this.alstTrasport.SelText2 = "";
            this.alstTrasport.ShowDefault = false;
            this.alstTrasport.Size = new System.Drawing.Size(299, 24);
            this.alstTrasport.TabIndex = 21;
            this.alstTrasport.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(217, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 17);
            this.label5.TabIndex = 107;
            this.label5.Text = "Challan Date:";
            this.label5.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Purple;
            this.label10.Location = new System.Drawing.Point(-28, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "Challan No:";
            this.label10.Visible = false;
            // 
            // btnTransport
            // 
            this.btnTransport.Location = new System.Drawing.Point(941, 22);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(39, 24);
            this.btnTransport.TabIndex = 13;
            this.btnTransport.Text = "::";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtJobNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.label1121);
            this.gbWork.Controls.Add(this.chkClear);
            this.gbWork.Controls.Add(this.alstQuality);
            this.gbWork.Controls.Add(this.txtPendingMtrs);
            this.gbWork.Controls.Add(this.txtTotalPrintMtrs);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtTotalMtrs);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Controls.Add(this.alstCustParty);
            this.gbWork.Controls.Add(this.txtprifix);
            this.gbWork.Controls.Add(this.txtInvNo);
            this.gbWork.Controls.Add(this.label22);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            this.gbWork.Controls.Add(this.label20);
            this.gbWork.Controls.Add(this.dtpEntryDate);
            this.gbWork.Controls.Add(this.txtLrNo);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // label1121
            // 
            this.label1121.AutoSize = true;
            this.label1121.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1121.ForeColor = System.Drawing.Color.Purple;
            this.label1121.Location = new System.Drawing.Point(555, 15);
            this.label1121.Name = "label1121";
            this.label1121.Size = new System.Drawing.Size(55, 17);
            this.label1121.TabIndex = 212;
            this.label1121.Text = "Quality:";
            // 
            // alstQuality
            // 
            this.alstQuality.Enabled = false;
            this.alstQuality.Location = new System.Drawing.Point(613, 15);
            this.alstQuality.Name = "alstQuality";
            this.alstQuality.SelGroup = "";
            this.alstQuality.SelGroupId = ((long)(0));
            this.alstQuality.SelId = ((int)(0));
            this.alstQuality.SelText = "";
            this.alstQuality.Size = new System.Drawing.Size(280, 22);
            this.alstQuality.TabIndex = 11;
            // 
            // txtPendingMtrs
            // 
            this.txtPendingMtrs.Enabled = false;
            this.txtPendingMtrs.Location = new System.Drawing.Point(613, 104);
            this.txtPendingMtrs.Name = "txtPendingMtrs";
            this.txtPendingMtrs.Size = new System.Drawing.Size(280, 24);
            this.txtPendingMtrs.TabIndex = 10;
            // 
            // txtTotalPrintMtrs
            // 
            this.txtTotalPrintMtrs.Enabled = false;
            this.txtTotalPrintMtrs.Location = new System.Drawing.Point(613, 74);
            this.txtTotalPrintMtrs.Name = "txtTotalPrintMtrs";
            this.txtTotalPrintMtrs.Size = new System.Drawing.Size(280, 24);
            this.txtTotalPrintMtrs.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(519, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 17);
            this.label6.TabIndex = 193;
            this.label6.Text = "Pending Mtrs:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(507, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 17);
            this.label4.TabIndex = 192;
            this.label4.Text = "Total Print Mtrs:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(504, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 17);
            this.label3.TabIndex = 191;
            this.label3.Text = "Total Issue Mtrs:";
            // 
            // txtTotalMtrs
            // 
            this.txtTotalMtrs.Enabled = false;
            this.txtTotalMtrs.Location = new System.Drawing.Point(613, 44);
            this.txtTotalMtrs.Name = "txtTotalMtrs";
            this.txtTotalMtrs.Size = new System.Drawing.Size(280, 24);
            this.txtTotalMtrs.TabIndex = 8;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.label9);
            this.gbWork1.Controls.Add(this.label8);
            this.gbWork1.Controls.Add(this.btnAdd);
            this.gbWork1.Controls.Add(this.txtFoldMtrs);
            this.gbWork1.Controls.Add(this.txtFold);
            this.gbWork1.Controls.Add(this.txtMachineNo);
            this.gbWork1.Controls.Add(this.label36);
            this.gbWork1.Controls.Add(this.txtColor);
            this.gbWork1.Controls.Add(this.label14);
            this.gbWork1.Controls.Add(this.alstItem);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.txtPrintMtrs);
            this.gbWork1.Controls.Add(this.cmbGroup);
            this.gbWork1.Controls.Add(this.label15);
            this.gbWork1.Controls.Add(this.label7);
            this.gbWork1.Controls.Add(this.lblDesign);
            this.gbWork1.Location = new System.Drawing.Point(5, 123);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(992, 430);
            this.gbWork1.TabIndex = 13;
            this.gbWork1.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(855, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 17);
            this.label9.TabIndex = 210;
            this.label9.Text = "Fold Mtrs";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(774, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 17);
            this.label8.TabIndex = 209;
            this.label8.Text = "Fold";
            // 
            // chkClear
            // 
            this.chkClear.AutoSize = true;
            this.chkClear.Location = new System.Drawing.Point(919, 16);
            this.chkClear.Name = "chkClear";
            this.chkClear.Size = new System.Drawing.Size(78, 21);
            this.chkClear.TabIndex = 12;
            this.chkClear.Text = "Clear Lot";
            this.chkClear.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(940, 34);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 24);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtFoldMtrs
            // 
            this.txtFoldMtrs.Enabled = false;
            this.txtFoldMtrs.Location = new System.Drawing.Point(841, 34);
            this.txtFoldMtrs.Name = "txtFoldMtrs";
            this.txtFoldMtrs.Size = new System.Drawing.Size(98, 24);
            this.txtFoldMtrs.TabIndex = 6;
            this.txtFoldMtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFoldMtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFold_KeyPress);
            // 
            // txtFold
            // 
            this.txtFold.Location = new System.Drawing.Point(742, 34);
            this.txtFold.Name = "txtFold";
            this.txtFold.Size = new System.Drawing.Size(98, 24);
            this.txtFold.TabIndex = 5;
            this.txtFold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFold.TextChanged += new System.EventHandler(this.txtPrintMtrs_TextChanged);
            this.txtFold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFold_KeyPress);
            // 
            // txtMachineNo
            // 
            this.txtMachineNo.Location = new System.Drawing.Point(545, 34);
            this.txtMachineNo.Name = "txtMachineNo";
            this.txtMachineNo.Size = new System.Drawing.Size(97, 24);
            this.txtMachineNo.TabIndex = 3;
            this.txtMachineNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMachineNo_KeyDown);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(555, 13);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(79, 17);
            this.label36.TabIndex = 204;
            this.label36.Text = "Machine No";
            // 
            // txtColor
            // 
            this.txtColor.Location = new System.Drawing.Point(404, 34);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(140, 24);
            this.txtColor.TabIndex = 2;
            this.txtColor.WordWrap = false;
            this.txtColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColor_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(441, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 17);
            this.label14.TabIndex = 202;
            this.label14.Text = "Colors";
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(138, 34);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = ((long)(0));
            this.alstItem.SelId = ((int)(0));
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(265, 22);
            this.alstItem.TabIndex = 1;
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 62);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(980, 363);
            this.dataGridView1.TabIndex = 8;
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            // 
            // txtPrintMtrs
            // 
            this.txtPrintMtrs.Location = new System.Drawing.Point(643, 34);
            this.txtPrintMtrs.Name = "txtPrintMtrs";
            this.txtPrintMtrs.Size = new System.Drawing.Size(98, 24);
            this.txtPrintMtrs.TabIndex = 4;
            this.txtPrintMtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPrintMtrs.TextChanged += new System.EventHandler(this.txtPrintMtrs_TextChanged);
            this.txtPrintMtrs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFold_KeyPress);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(5, 34);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(132, 23);
            this.cmbGroup.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(663, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(64, 17);
            this.label15.TabIndex = 199;
            this.label15.Text = "PrintMtrs";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(39, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 17);
            this.label7.TabIndex = 194;
            this.label7.Text = "Item &Group";
            // 
            // lblDesign
            // 
            this.lblDesign.AutoSize = true;
            this.lblDesign.Location = new System.Drawing.Point(238, 13);
            this.lblDesign.Name = "lblDesign";
            this.lblDesign.Size = new System.Drawing.Size(89, 17);
            this.lblDesign.TabIndex = 201;
            this.lblDesign.Text = "Design No(F5)";
            // 
            // alstCustParty
            // 
            this.alstCustParty.Enabled = false;
            this.alstCustParty.Location = new System.Drawing.Point(140, 44);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = ((int)(0));
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(352, 22);
            this.alstCustParty.TabIndex = 4;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // txtprifix
            // 
            this.txtprifix.Location = new System.Drawing.Point(191, 15);
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.Size = new System.Drawing.Size(32, 24);
            this.txtprifix.TabIndex = 1;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(140, 15);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(51, 24);
            this.txtInvNo.TabIndex = 0;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(65, 18);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(73, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "Report No:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(223, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(98, 24);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(325, 18);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 17);
            this.label20.TabIndex = 4;
            this.label20.Text = "Date:";
            // 
            // dtpEntryDate
            // 
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Location = new System.Drawing.Point(371, 15);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Size = new System.Drawing.Size(121, 24);
            this.dtpEntryDate.TabIndex = 3;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Enabled = false;
            this.txtLrNo.Location = new System.Drawing.Point(140, 74);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(352, 24);
            this.txtLrNo.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(87, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 17);
            this.label2.TabIndex = 176;
            this.label2.Text = "Lot No:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(11, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 17);
            this.label1.TabIndex = 156;
            this.label1.Text = "Customer Party (F2):";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(85, 107);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 17);
            this.label11.TabIndex = 213;
            this.label11.Text = "Job No:";
            // 
            // txtJobNo
            // 
            this.txtJobNo.Enabled = false;
            this.txtJobNo.Location = new System.Drawing.Point(139, 104);
            this.txtJobNo.Name = "txtJobNo";
            this.txtJobNo.Size = new System.Drawing.Size(352, 24);
            this.txtJobNo.TabIndex = 7;
            // 
            // frmProcess3RTTNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProcess3RTTNew";
            this.Text = "frmProcess3RTTNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess3RTTNew_Load);
            this.Activated += new System.EventHandler(this.frmProcess3RTTNew_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess3RTTNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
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
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.GroupBox gbWork;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTotalMtrs;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPendingMtrs;
        private System.Windows.Forms.TextBox txtTotalPrintMtrs;
        private System.Windows.Forms.CheckBox chkClear;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtPrintMtrs;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.TextBox txtMachineNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtFoldMtrs;
        private System.Windows.Forms.TextBox txtFold;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtPackingCharges;
        private System.Windows.Forms.Label label1121;
        private ObbeNix.WeldanoItemListGrid alstQuality;
        private System.Windows.Forms.TextBox txtJobNo;
        private System.Windows.Forms.Label label11;
    }
}
