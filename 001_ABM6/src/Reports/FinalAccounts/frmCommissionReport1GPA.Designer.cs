namespace ABM_6.Reports.FinalAccounts
{
    partial class frmCommissionReport1GPA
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnAgentComm = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdateComm = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPartyCust = new System.Windows.Forms.Label();
            this.txtSuppCity = new System.Windows.Forms.TextBox();
            this.alstSupplierParty = new ObbeNix.ObbeNix();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblcustomer = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.cmbAccountType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblAgent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.alstSupplier1 = new ObbeNix.ObbeNix();
            this.alstCustParty = new ObbeNix.ObbeNix();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSupParty = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.btnfilter = new System.Windows.Forms.Button();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.cmbSupplier = new System.Windows.Forms.ComboBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rdUnpaid = new System.Windows.Forms.RadioButton();
            this.lblHeader = new System.Windows.Forms.Label();
            this.rdrcvdcomm = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.rdHalfpaid = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdpaid = new System.Windows.Forms.RadioButton();
            this.rbHalfrcvd = new System.Windows.Forms.RadioButton();
            this.amiRcvdDate = new AmisysPeriodL.AmisysPeriodL();
            this.chkPaymentDate = new System.Windows.Forms.CheckBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1018, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnAgentComm);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.txtAgnetCommPer);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnUpdateComm);
            this.pnlFooter.Location = new System.Drawing.Point(5, 614);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1008, 46);
            this.pnlFooter.TabIndex = 2;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(21, 20);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(128, 21);
            this.rbtnWithoutAdd.TabIndex = 164;
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithAdd.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rbtnWithAdd.Location = new System.Drawing.Point(21, 3);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Size = new System.Drawing.Size(106, 21);
            this.rbtnWithAdd.TabIndex = 163;
            this.rbtnWithAdd.TabStop = true;
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(365, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(79, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAgentComm
            // 
            this.btnAgentComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgentComm.ForeColor = System.Drawing.Color.Purple;
            this.btnAgentComm.Location = new System.Drawing.Point(720, 10);
            this.btnAgentComm.Name = "btnAgentComm";
            this.btnAgentComm.Size = new System.Drawing.Size(104, 24);
            this.btnAgentComm.TabIndex = 162;
            this.btnAgentComm.Text = "&Agent Comm";
            this.btnAgentComm.UseVisualStyleBackColor = true;
            this.btnAgentComm.Click += new System.EventHandler(this.btnAgentComm_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(155, 6);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(203, 21);
            this.cmbPrintList.TabIndex = 153;
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAgnetCommPer.Location = new System.Drawing.Point(541, 8);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Size = new System.Drawing.Size(71, 20);
            this.txtAgnetCommPer.TabIndex = 161;
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(879, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdateComm
            // 
            this.btnUpdateComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateComm.ForeColor = System.Drawing.Color.Purple;
            this.btnUpdateComm.Location = new System.Drawing.Point(618, 10);
            this.btnUpdateComm.Name = "btnUpdateComm";
            this.btnUpdateComm.Size = new System.Drawing.Size(96, 24);
            this.btnUpdateComm.TabIndex = 156;
            this.btnUpdateComm.Text = "Update Comm";
            this.btnUpdateComm.UseVisualStyleBackColor = true;
            this.btnUpdateComm.Click += new System.EventHandler(this.btnUpdateComm_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(4, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 569);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblPartyCust);
            this.groupBox1.Controls.Add(this.txtSuppCity);
            this.groupBox1.Controls.Add(this.alstSupplierParty);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.lblcustomer);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.cmbAccountType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblAgent);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.alstSupplier1);
            this.groupBox1.Controls.Add(this.alstCustParty);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblSupParty);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.lblSupplier);
            this.groupBox1.Controls.Add(this.cmbSupplier);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(996, 68);
            this.groupBox1.TabIndex = 183;
            this.groupBox1.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(742, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 17);
            this.label16.TabIndex = 158;
            this.label16.Text = "&7 S.City";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(2, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "&0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(742, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 157;
            this.label3.Text = "&2 C.City";
            // 
            // lblPartyCust
            // 
            this.lblPartyCust.AutoSize = true;
            this.lblPartyCust.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblPartyCust.ForeColor = System.Drawing.Color.Black;
            this.lblPartyCust.Location = new System.Drawing.Point(472, 21);
            this.lblPartyCust.Name = "lblPartyCust";
            this.lblPartyCust.Size = new System.Drawing.Size(75, 17);
            this.lblPartyCust.TabIndex = 150;
            this.lblPartyCust.Text = "Cust Party :";
            this.lblPartyCust.Visible = false;
            // 
            // txtSuppCity
            // 
            this.txtSuppCity.Location = new System.Drawing.Point(795, 40);
            this.txtSuppCity.Name = "txtSuppCity";
            this.txtSuppCity.Size = new System.Drawing.Size(129, 21);
            this.txtSuppCity.TabIndex = 12;
            this.txtSuppCity.TextChanged += new System.EventHandler(this.txtSuppCity_TextChanged);
            this.txtSuppCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSuppCity_KeyDown);
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstSupplierParty.Location = new System.Drawing.Point(554, 38);
            this.alstSupplierParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.SelText2 = "";
            this.alstSupplierParty.ShowDefault = false;
            this.alstSupplierParty.Size = new System.Drawing.Size(185, 26);
            this.alstSupplierParty.TabIndex = 11;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierParty_ShowList);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(795, 15);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(129, 21);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // lblcustomer
            // 
            this.lblcustomer.AutoSize = true;
            this.lblcustomer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblcustomer.ForeColor = System.Drawing.Color.Black;
            this.lblcustomer.Location = new System.Drawing.Point(472, 21);
            this.lblcustomer.Name = "lblcustomer";
            this.lblcustomer.Size = new System.Drawing.Size(72, 17);
            this.lblcustomer.TabIndex = 151;
            this.lblcustomer.Text = "Customer :";
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(66, 41);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new System.Drawing.Size(101, 22);
            this.alstAgent.TabIndex = 6;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            // 
            // cmbAccountType
            // 
            this.cmbAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountType.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbAccountType.FormattingEnabled = true;
            this.cmbAccountType.Location = new System.Drawing.Point(377, 16);
            this.cmbAccountType.Name = "cmbAccountType";
            this.cmbAccountType.Size = new System.Drawing.Size(95, 23);
            this.cmbAccountType.TabIndex = 3;
            this.cmbAccountType.SelectedIndexChanged += new System.EventHandler(this.cmbAccountType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(361, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "&6";
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.ForeColor = System.Drawing.Color.Black;
            this.lblAgent.Location = new System.Drawing.Point(2, 43);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(60, 17);
            this.lblAgent.TabIndex = 9;
            this.lblAgent.Text = "&4 Agent :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(177, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "&L.R:";
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstSupplier1.Location = new System.Drawing.Point(554, 38);
            this.alstSupplier1.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.SelId = 0;
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.SelText2 = "";
            this.alstSupplier1.ShowDefault = false;
            this.alstSupplier1.Size = new System.Drawing.Size(185, 26);
            this.alstSupplier1.TabIndex = 10;
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplier1_ShowList);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustParty.Location = new System.Drawing.Point(554, 13);
            this.alstCustParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.SelText2 = "";
            this.alstCustParty.ShowDefault = false;
            this.alstCustParty.Size = new System.Drawing.Size(185, 26);
            this.alstCustParty.TabIndex = 4;
            this.alstCustParty.Visible = false;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(25, 12);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(360, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "&1";
            // 
            // lblSupParty
            // 
            this.lblSupParty.AutoSize = true;
            this.lblSupParty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblSupParty.ForeColor = System.Drawing.Color.Black;
            this.lblSupParty.Location = new System.Drawing.Point(472, 46);
            this.lblSupParty.Name = "lblSupParty";
            this.lblSupParty.Size = new System.Drawing.Size(80, 17);
            this.lblSupParty.TabIndex = 154;
            this.lblSupParty.Text = "Supp Party :";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustomer.Location = new System.Drawing.Point(554, 13);
            this.alstCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(185, 26);
            this.alstCustomer.TabIndex = 2;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(925, 38);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(67, 25);
            this.btnfilter.TabIndex = 13;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(925, 13);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(67, 23);
            this.cmbPaidType.TabIndex = 5;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblSupplier.ForeColor = System.Drawing.Color.Black;
            this.lblSupplier.Location = new System.Drawing.Point(472, 46);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(64, 17);
            this.lblSupplier.TabIndex = 155;
            this.lblSupplier.Text = "Supplier :";
            // 
            // cmbSupplier
            // 
            this.cmbSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupplier.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbSupplier.FormattingEnabled = true;
            this.cmbSupplier.Location = new System.Drawing.Point(378, 41);
            this.cmbSupplier.Name = "cmbSupplier";
            this.cmbSupplier.Size = new System.Drawing.Size(94, 23);
            this.cmbSupplier.TabIndex = 9;
            this.cmbSupplier.SelectedIndexChanged += new System.EventHandler(this.cmbSupplier_SelectedIndexChanged);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(307, 41);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(46, 21);
            this.txtInvoiceNo.TabIndex = 8;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(209, 41);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(46, 21);
            this.txtLrNo.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(256, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "&InvNo";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkPaymentDate);
            this.gbWork1.Controls.Add(this.amiRcvdDate);
            this.gbWork1.Controls.Add(this.linkLabel1);
            this.gbWork1.Controls.Add(this.label7);
            this.gbWork1.Controls.Add(this.cmbStatus);
            this.gbWork1.Controls.Add(this.label6);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.cmbComm);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new System.Drawing.Point(3, 75);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 478);
            this.gbWork1.TabIndex = 21;
            this.gbWork1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(935, 18);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(62, 15);
            this.linkLabel1.TabIndex = 185;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "ColorHelp";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(295, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 17);
            this.label7.TabIndex = 184;
            this.label7.Text = "Status:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(348, 10);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(123, 23);
            this.cmbStatus.TabIndex = 183;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(97, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 17);
            this.label6.TabIndex = 182;
            this.label6.Text = "Comm On:";
            this.label6.Visible = false;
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
            this.dataGridView1.Size = new System.Drawing.Size(991, 437);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // cmbComm
            // 
            this.cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComm.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbComm.FormattingEnabled = true;
            this.cmbComm.Location = new System.Drawing.Point(169, 10);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Size = new System.Drawing.Size(123, 23);
            this.cmbComm.TabIndex = 181;
            this.cmbComm.Visible = false;
            this.cmbComm.SelectedIndexChanged += new System.EventHandler(this.cmbComm_SelectedIndexChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(12, 14);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.rdUnpaid);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.rdrcvdcomm);
            this.pnlHeader.Controls.Add(this.rdall);
            this.pnlHeader.Controls.Add(this.rdHalfpaid);
            this.pnlHeader.Controls.Add(this.rdgeneomm);
            this.pnlHeader.Controls.Add(this.rdpaid);
            this.pnlHeader.Controls.Add(this.rbHalfrcvd);
            this.pnlHeader.Location = new System.Drawing.Point(6, 15);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 49;
            // 
            // rdUnpaid
            // 
            this.rdUnpaid.AutoSize = true;
            this.rdUnpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdUnpaid.Location = new System.Drawing.Point(110, 20);
            this.rdUnpaid.Name = "rdUnpaid";
            this.rdUnpaid.Size = new System.Drawing.Size(76, 17);
            this.rdUnpaid.TabIndex = 174;
            this.rdUnpaid.TabStop = true;
            this.rdUnpaid.Text = "&UnPaid Bill";
            this.rdUnpaid.UseVisualStyleBackColor = false;
            this.rdUnpaid.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 12);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "COMMISSIONS REPORT\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rdrcvdcomm
            // 
            this.rdrcvdcomm.AutoSize = true;
            this.rdrcvdcomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdrcvdcomm.Location = new System.Drawing.Point(500, 20);
            this.rdrcvdcomm.Name = "rdrcvdcomm";
            this.rdrcvdcomm.Size = new System.Drawing.Size(83, 17);
            this.rdrcvdcomm.TabIndex = 178;
            this.rdrcvdcomm.TabStop = true;
            this.rdrcvdcomm.Text = "Rcvd Comm";
            this.rdrcvdcomm.UseVisualStyleBackColor = false;
            this.rdrcvdcomm.Visible = false;
            // 
            // rdall
            // 
            this.rdall.AutoSize = true;
            this.rdall.BackColor = System.Drawing.SystemColors.Control;
            this.rdall.Location = new System.Drawing.Point(697, 20);
            this.rdall.Name = "rdall";
            this.rdall.Size = new System.Drawing.Size(44, 17);
            this.rdall.TabIndex = 180;
            this.rdall.TabStop = true;
            this.rdall.Text = "&ALL";
            this.rdall.UseVisualStyleBackColor = false;
            this.rdall.Visible = false;
            // 
            // rdHalfpaid
            // 
            this.rdHalfpaid.AutoSize = true;
            this.rdHalfpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdHalfpaid.Location = new System.Drawing.Point(274, 20);
            this.rdHalfpaid.Name = "rdHalfpaid";
            this.rdHalfpaid.Size = new System.Drawing.Size(84, 17);
            this.rdHalfpaid.TabIndex = 176;
            this.rdHalfpaid.TabStop = true;
            this.rdHalfpaid.Text = "Half Paid Bill";
            this.rdHalfpaid.UseVisualStyleBackColor = false;
            this.rdHalfpaid.Visible = false;
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.AutoSize = true;
            this.rdgeneomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdgeneomm.Location = new System.Drawing.Point(373, 20);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Size = new System.Drawing.Size(107, 17);
            this.rdgeneomm.TabIndex = 177;
            this.rdgeneomm.TabStop = true;
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.UseVisualStyleBackColor = false;
            this.rdgeneomm.Visible = false;
            // 
            // rdpaid
            // 
            this.rdpaid.AutoSize = true;
            this.rdpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdpaid.Location = new System.Drawing.Point(200, 20);
            this.rdpaid.Name = "rdpaid";
            this.rdpaid.Size = new System.Drawing.Size(62, 17);
            this.rdpaid.TabIndex = 175;
            this.rdpaid.TabStop = true;
            this.rdpaid.Text = "Paid Bill";
            this.rdpaid.UseVisualStyleBackColor = false;
            this.rdpaid.Visible = false;
            // 
            // rbHalfrcvd
            // 
            this.rbHalfrcvd.AutoSize = true;
            this.rbHalfrcvd.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rbHalfrcvd.Location = new System.Drawing.Point(596, 20);
            this.rbHalfrcvd.Name = "rbHalfrcvd";
            this.rbHalfrcvd.Size = new System.Drawing.Size(89, 17);
            this.rbHalfrcvd.TabIndex = 179;
            this.rbHalfrcvd.TabStop = true;
            this.rbHalfrcvd.Text = "Half Rcvd Bill";
            this.rbHalfrcvd.UseVisualStyleBackColor = false;
            this.rbHalfrcvd.Visible = false;
            // 
            // amiRcvdDate
            // 
            this.amiRcvdDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amiRcvdDate.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amiRcvdDate.Location = new System.Drawing.Point(601, 8);
            this.amiRcvdDate.Month = "1";
            this.amiRcvdDate.Name = "amiRcvdDate";
            this.amiRcvdDate.Period = "MONTHWISE";
            this.amiRcvdDate.Size = new System.Drawing.Size(328, 26);
            this.amiRcvdDate.TabIndex = 159;
            this.amiRcvdDate.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.amiRcvdDate.Visible = false;
            // 
            // chkPaymentDate
            // 
            this.chkPaymentDate.AutoSize = true;
            this.chkPaymentDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPaymentDate.Location = new System.Drawing.Point(493, 14);
            this.chkPaymentDate.Name = "chkPaymentDate";
            this.chkPaymentDate.Size = new System.Drawing.Size(110, 21);
            this.chkPaymentDate.TabIndex = 186;
            this.chkPaymentDate.Text = "Payment Date";
            this.chkPaymentDate.UseVisualStyleBackColor = true;
            this.chkPaymentDate.CheckedChanged += new System.EventHandler(this.chkPaymentDate_CheckedChanged);
            // 
            // frmCommissionReport1GPA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmCommissionReport1GPA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCommissionReport1GPA_Load);
            this.Activated += new System.EventHandler(this.frmCommissionReport1GPA_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCommissionReport1GPA_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCommissionReport1GPA_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Button btnfilter;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.ComboBox cmbSupplier;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.Label lblSupParty;
        private ObbeNix.ObbeNix alstSupplier1;
        private ObbeNix.ObbeNix alstSupplierParty;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.ComboBox cmbAccountType;
        private ObbeNix.ObbeNix alstCustParty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.RadioButton rdUnpaid;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.RadioButton rdpaid;
        private System.Windows.Forms.RadioButton rbHalfrcvd;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdrcvdcomm;
        private System.Windows.Forms.RadioButton rdHalfpaid;
        private System.Windows.Forms.Button btnUpdateComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button btnAgentComm;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtSuppCity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox chkPaymentDate;
        private AmisysPeriodL.AmisysPeriodL amiRcvdDate;
    }
}
