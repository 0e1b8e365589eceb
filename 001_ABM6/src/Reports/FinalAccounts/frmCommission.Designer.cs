namespace ABM_6.Reports.FinalAccounts
{
    partial class frmCommission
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
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbContainer = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.rdUnpaid = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.rdpaid = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rbHalfrcvd = new System.Windows.Forms.RadioButton();
            this.rdHalfpaid = new System.Windows.Forms.RadioButton();
            this.rdrcvdcomm = new System.Windows.Forms.RadioButton();
            this.pnlSubHeader = new System.Windows.Forms.Panel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.cmbSupplier = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.lblAgent = new System.Windows.Forms.Label();
            this.alstSupplier1 = new ObbeNix.ObbeNix();
            this.alstSupplierParty = new ObbeNix.ObbeNix();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.cmbAccountType = new System.Windows.Forms.ComboBox();
            this.alstCustParty = new ObbeNix.ObbeNix();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.btnfilter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btngenerateBill = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.lblPartyCust = new System.Windows.Forms.Label();
            this.lblcustomer = new System.Windows.Forms.Label();
            this.lblSupParty = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.gbContainer);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(12, 16);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1050, 768);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // gbContainer
            // 
            this.gbContainer.Controls.Add(this.gbWork);
            this.gbContainer.Controls.Add(this.pnlSubHeader);
            this.gbContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContainer.Location = new System.Drawing.Point(6, 73);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new System.Drawing.Size(1056, 572);
            this.gbContainer.TabIndex = 33;
            this.gbContainer.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.rdUnpaid);
            this.gbWork.Controls.Add(this.rdall);
            this.gbWork.Controls.Add(this.rdpaid);
            this.gbWork.Controls.Add(this.rdgeneomm);
            this.gbWork.Controls.Add(this.rbHalfrcvd);
            this.gbWork.Controls.Add(this.rdHalfpaid);
            this.gbWork.Controls.Add(this.rdrcvdcomm);
            this.gbWork.Location = new System.Drawing.Point(4, 76);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1005, 478);
            this.gbWork.TabIndex = 20;
            this.gbWork.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 37);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(979, 435);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(86, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // rdUnpaid
            // 
            this.rdUnpaid.AutoSize = true;
            this.rdUnpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdUnpaid.Location = new System.Drawing.Point(95, 12);
            this.rdUnpaid.Name = "rdUnpaid";
            this.rdUnpaid.Size = new System.Drawing.Size(94, 21);
            this.rdUnpaid.TabIndex = 167;
            this.rdUnpaid.TabStop = true;
            this.rdUnpaid.Text = "&UnPaid Bill";
            this.rdUnpaid.UseVisualStyleBackColor = false;
            this.rdUnpaid.Click += new System.EventHandler(this.rdUnpaid_Click);
            // 
            // rdall
            // 
            this.rdall.AutoSize = true;
            this.rdall.BackColor = System.Drawing.SystemColors.Control;
            this.rdall.Location = new System.Drawing.Point(682, 12);
            this.rdall.Name = "rdall";
            this.rdall.Size = new System.Drawing.Size(51, 21);
            this.rdall.TabIndex = 173;
            this.rdall.TabStop = true;
            this.rdall.Text = "&ALL";
            this.rdall.UseVisualStyleBackColor = false;
            this.rdall.Click += new System.EventHandler(this.rdall_Click);
            // 
            // rdpaid
            // 
            this.rdpaid.AutoSize = true;
            this.rdpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdpaid.Location = new System.Drawing.Point(185, 12);
            this.rdpaid.Name = "rdpaid";
            this.rdpaid.Size = new System.Drawing.Size(76, 21);
            this.rdpaid.TabIndex = 168;
            this.rdpaid.TabStop = true;
            this.rdpaid.Text = "Paid Bill";
            this.rdpaid.UseVisualStyleBackColor = false;
            this.rdpaid.Click += new System.EventHandler(this.rdpaid_Click);
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.AutoSize = true;
            this.rdgeneomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdgeneomm.Location = new System.Drawing.Point(358, 12);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Size = new System.Drawing.Size(137, 21);
            this.rdgeneomm.TabIndex = 170;
            this.rdgeneomm.TabStop = true;
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.UseVisualStyleBackColor = false;
            this.rdgeneomm.Click += new System.EventHandler(this.rdgeneomm_Click);
            // 
            // rbHalfrcvd
            // 
            this.rbHalfrcvd.AutoSize = true;
            this.rbHalfrcvd.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rbHalfrcvd.Location = new System.Drawing.Point(581, 12);
            this.rbHalfrcvd.Name = "rbHalfrcvd";
            this.rbHalfrcvd.Size = new System.Drawing.Size(109, 21);
            this.rbHalfrcvd.TabIndex = 172;
            this.rbHalfrcvd.TabStop = true;
            this.rbHalfrcvd.Text = "Half Rcvd Bill";
            this.rbHalfrcvd.UseVisualStyleBackColor = false;
            this.rbHalfrcvd.Click += new System.EventHandler(this.rbHalfrcvd_Click);
            // 
            // rdHalfpaid
            // 
            this.rdHalfpaid.AutoSize = true;
            this.rdHalfpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdHalfpaid.Location = new System.Drawing.Point(259, 12);
            this.rdHalfpaid.Name = "rdHalfpaid";
            this.rdHalfpaid.Size = new System.Drawing.Size(105, 21);
            this.rdHalfpaid.TabIndex = 169;
            this.rdHalfpaid.TabStop = true;
            this.rdHalfpaid.Text = "Half Paid Bill";
            this.rdHalfpaid.UseVisualStyleBackColor = false;
            this.rdHalfpaid.Click += new System.EventHandler(this.rdHalfpaid_Click);
            // 
            // rdrcvdcomm
            // 
            this.rdrcvdcomm.AutoSize = true;
            this.rdrcvdcomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdrcvdcomm.Location = new System.Drawing.Point(485, 12);
            this.rdrcvdcomm.Name = "rdrcvdcomm";
            this.rdrcvdcomm.Size = new System.Drawing.Size(101, 21);
            this.rdrcvdcomm.TabIndex = 171;
            this.rdrcvdcomm.TabStop = true;
            this.rdrcvdcomm.Text = "Rcvd Comm";
            this.rdrcvdcomm.UseVisualStyleBackColor = false;
            this.rdrcvdcomm.Click += new System.EventHandler(this.rdrcvdcomm_Click);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.Add(this.pnlFilter);
            this.pnlSubHeader.Location = new System.Drawing.Point(4, 14);
            this.pnlSubHeader.Name = "pnlSubHeader";
            this.pnlSubHeader.Size = new System.Drawing.Size(1007, 59);
            this.pnlSubHeader.TabIndex = 0;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.alstAgent);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label15);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.txtLrNo);
            this.pnlFilter.Controls.Add(this.cmbSupplier);
            this.pnlFilter.Controls.Add(this.amPeriod);
            this.pnlFilter.Controls.Add(this.lblAgent);
            this.pnlFilter.Controls.Add(this.alstSupplier1);
            this.pnlFilter.Controls.Add(this.alstSupplierParty);
            this.pnlFilter.Controls.Add(this.alstCustomer);
            this.pnlFilter.Controls.Add(this.cmbAccountType);
            this.pnlFilter.Controls.Add(this.alstCustParty);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.cmbPaidType);
            this.pnlFilter.Controls.Add(this.btnfilter);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.txtInvoiceNo);
            this.pnlFilter.Location = new System.Drawing.Point(9, 1);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(997, 56);
            this.pnlFilter.TabIndex = 0;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(70, 31);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new System.Drawing.Size(274, 22);
            this.alstAgent.TabIndex = 9;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(347, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "&5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(346, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "&1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(1, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 15);
            this.label15.TabIndex = 0;
            this.label15.Text = "&0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(667, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "&2 L.R.No:";
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(734, 5);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(61, 23);
            this.txtLrNo.TabIndex = 5;
            // 
            // cmbSupplier
            // 
            this.cmbSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupplier.FormattingEnabled = true;
            this.cmbSupplier.Location = new System.Drawing.Point(364, 30);
            this.cmbSupplier.Name = "cmbSupplier";
            this.cmbSupplier.Size = new System.Drawing.Size(94, 24);
            this.cmbSupplier.TabIndex = 157;
            this.cmbSupplier.SelectedIndexChanged += new System.EventHandler(this.cmbSupplier_SelectedIndexChanged);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new System.Drawing.Point(16, 2);
            this.amPeriod.Month = "3";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(331, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgent.ForeColor = System.Drawing.Color.Black;
            this.lblAgent.Location = new System.Drawing.Point(1, 34);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(63, 15);
            this.lblAgent.TabIndex = 8;
            this.lblAgent.Text = "&4 Agent :";
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstSupplier1.Location = new System.Drawing.Point(461, 28);
            this.alstSupplier1.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.SelId = 0;
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.SelText2 = "";
            this.alstSupplier1.ShowDefault = false;
            this.alstSupplier1.Size = new System.Drawing.Size(206, 26);
            this.alstSupplier1.TabIndex = 11;
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplier1_ShowList);
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstSupplierParty.Location = new System.Drawing.Point(461, 28);
            this.alstSupplierParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.SelText2 = "";
            this.alstSupplierParty.ShowDefault = false;
            this.alstSupplierParty.Size = new System.Drawing.Size(206, 26);
            this.alstSupplierParty.TabIndex = 11;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierParty_ShowList);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustomer.Location = new System.Drawing.Point(462, 2);
            this.alstCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(205, 26);
            this.alstCustomer.TabIndex = 3;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // cmbAccountType
            // 
            this.cmbAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountType.FormattingEnabled = true;
            this.cmbAccountType.Location = new System.Drawing.Point(363, 4);
            this.cmbAccountType.Name = "cmbAccountType";
            this.cmbAccountType.Size = new System.Drawing.Size(95, 24);
            this.cmbAccountType.TabIndex = 149;
            this.cmbAccountType.SelectedIndexChanged += new System.EventHandler(this.cmbAccountType_SelectedIndexChanged);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustParty.Location = new System.Drawing.Point(462, 2);
            this.alstCustParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.SelText2 = "";
            this.alstCustParty.ShowDefault = false;
            this.alstCustParty.Size = new System.Drawing.Size(205, 26);
            this.alstCustParty.TabIndex = 3;
            this.alstCustParty.Visible = false;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(796, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "&3 Bill :";
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(844, 4);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(75, 24);
            this.cmbPaidType.TabIndex = 7;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnfilter
            // 
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(844, 31);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(76, 23);
            this.btnfilter.TabIndex = 14;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(667, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.TabIndex = 12;
            this.label1.Text = "&6 InvNo :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(734, 31);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(63, 23);
            this.txtInvoiceNo.TabIndex = 13;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Location = new System.Drawing.Point(6, 660);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1008, 66);
            this.pnlFooter.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btngenerateBill);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Location = new System.Drawing.Point(153, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(773, 50);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(506, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(165, 24);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Delete Comm Bill";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btngenerateBill
            // 
            this.btngenerateBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btngenerateBill.ForeColor = System.Drawing.Color.Purple;
            this.btngenerateBill.Location = new System.Drawing.Point(343, 23);
            this.btngenerateBill.Name = "btngenerateBill";
            this.btngenerateBill.Size = new System.Drawing.Size(165, 24);
            this.btngenerateBill.TabIndex = 2;
            this.btngenerateBill.Text = "&Generate Comm Bill";
            this.btngenerateBill.UseVisualStyleBackColor = true;
            this.btngenerateBill.Click += new System.EventHandler(this.btngenerateBill_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(242, 23);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(673, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.lblSupplier);
            this.pnlHeader.Controls.Add(this.lblPartyCust);
            this.pnlHeader.Controls.Add(this.lblcustomer);
            this.pnlHeader.Controls.Add(this.lblSupParty);
            this.pnlHeader.Location = new System.Drawing.Point(6, 15);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1000, 52);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "COMMISSIONS REPORT\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupplier.ForeColor = System.Drawing.Color.Black;
            this.lblSupplier.Location = new System.Drawing.Point(249, 33);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(69, 15);
            this.lblSupplier.TabIndex = 155;
            this.lblSupplier.Text = "Supplier :";
            this.lblSupplier.Visible = false;
            // 
            // lblPartyCust
            // 
            this.lblPartyCust.AutoSize = true;
            this.lblPartyCust.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPartyCust.ForeColor = System.Drawing.Color.Black;
            this.lblPartyCust.Location = new System.Drawing.Point(244, 8);
            this.lblPartyCust.Name = "lblPartyCust";
            this.lblPartyCust.Size = new System.Drawing.Size(79, 15);
            this.lblPartyCust.TabIndex = 150;
            this.lblPartyCust.Text = "Cust Party :";
            this.lblPartyCust.Visible = false;
            // 
            // lblcustomer
            // 
            this.lblcustomer.AutoSize = true;
            this.lblcustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcustomer.ForeColor = System.Drawing.Color.Black;
            this.lblcustomer.Location = new System.Drawing.Point(244, 9);
            this.lblcustomer.Name = "lblcustomer";
            this.lblcustomer.Size = new System.Drawing.Size(76, 15);
            this.lblcustomer.TabIndex = 151;
            this.lblcustomer.Text = "Customer :";
            this.lblcustomer.Visible = false;
            // 
            // lblSupParty
            // 
            this.lblSupParty.AutoSize = true;
            this.lblSupParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupParty.ForeColor = System.Drawing.Color.Black;
            this.lblSupParty.Location = new System.Drawing.Point(242, 33);
            this.lblSupParty.Name = "lblSupParty";
            this.lblSupParty.Size = new System.Drawing.Size(84, 15);
            this.lblSupParty.TabIndex = 154;
            this.lblSupParty.Text = "Supp Party :";
            this.lblSupParty.Visible = false;
            // 
            // frmCommission
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1028, 746);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmCommission";
            this.Text = "frmCommision";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCommission_Load);
            this.Activated += new System.EventHandler(this.frmCommission_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCommission_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.gbContainer.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.Label lblSupParty;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btngenerateBill;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.RadioButton rdUnpaid;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.RadioButton rdpaid;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rbHalfrcvd;
        private System.Windows.Forms.RadioButton rdHalfpaid;
        private System.Windows.Forms.RadioButton rdrcvdcomm;
        private System.Windows.Forms.Panel pnlSubHeader;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.ComboBox cmbSupplier;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label lblAgent;
        private ObbeNix.ObbeNix alstSupplier1;
        private ObbeNix.ObbeNix alstSupplierParty;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.ComboBox cmbAccountType;
        private ObbeNix.ObbeNix alstCustParty;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnfilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private ObbeNix.ObbeNixGrid alstAgent;
    }
}
