namespace ABM_6.Reports.MISAccount
{
    partial class frmMISOutstandingReports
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
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbSubUnderGroup = new System.Windows.Forms.ComboBox();
            this.lblManualGroup = new System.Windows.Forms.Label();
            this.alstSubSalesMan = new ObbeNix.ObbeNixGrid();
            this.label4 = new System.Windows.Forms.Label();
            this.alstSalesMan = new ObbeNix.ObbeNixGrid();
            this.label3 = new System.Windows.Forms.Label();
            this.alstSubAgent = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.CmbPaidType = new System.Windows.Forms.ComboBox();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.lblAgent = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdSupplierCityOutstanding = new System.Windows.Forms.RadioButton();
            this.rdSupplierAgentOutstanding = new System.Windows.Forms.RadioButton();
            this.rdCityOutstanding = new System.Windows.Forms.RadioButton();
            this.rdsubSalesManOutstanding = new System.Windows.Forms.RadioButton();
            this.rdSalesManOutstanding = new System.Windows.Forms.RadioButton();
            this.rdSubAgentOutstanding = new System.Windows.Forms.RadioButton();
            this.rdWorkerAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.rdSuppAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdCustAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.rdAgentOutstanding = new System.Windows.Forms.RadioButton();
            this.rdworkerOutstanding = new System.Windows.Forms.RadioButton();
            this.rdSupplierOutstanding = new System.Windows.Forms.RadioButton();
            this.rdCustomerOutstanding = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.grpAgeing = new System.Windows.Forms.GroupBox();
            this.chkKPL = new System.Windows.Forms.CheckBox();
            this.chkSPL = new System.Windows.Forms.CheckBox();
            this.chkSJM = new System.Windows.Forms.CheckBox();
            this.chkZENVATEC = new System.Windows.Forms.CheckBox();
            this.chkAllAccount = new System.Windows.Forms.CheckBox();
            this.chkCredit = new System.Windows.Forms.CheckBox();
            this.chkOnAcc = new System.Windows.Forms.CheckBox();
            this.grpDueList = new System.Windows.Forms.GroupBox();
            this.chkAllCompany = new System.Windows.Forms.CheckBox();
            this.rdFormate2 = new System.Windows.Forms.RadioButton();
            this.rdFormate1 = new System.Windows.Forms.RadioButton();
            this.chkShowOpening = new System.Windows.Forms.CheckBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpAgeing.SuspendLayout();
            this.grpDueList.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(6, 3);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(339, 12);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(128, 21);
            this.rbtnWithoutAdd.TabIndex = 3;
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(482, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(65, 25);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithAdd.Location = new System.Drawing.Point(240, 12);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Size = new System.Drawing.Size(106, 21);
            this.rbtnWithAdd.TabIndex = 2;
            this.rbtnWithAdd.TabStop = true;
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(553, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(339, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "REPORT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.grpAgeing);
            this.gbWork.Controls.Add(this.grpDueList);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbSubUnderGroup);
            this.groupBox1.Controls.Add(this.lblManualGroup);
            this.groupBox1.Controls.Add(this.alstSubSalesMan);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.alstSalesMan);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.alstSubAgent);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.chkshowLastyer);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.CmbPaidType);
            this.groupBox1.Controls.Add(this.alstCustParty);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.lblAgent);
            this.groupBox1.Location = new System.Drawing.Point(64, 316);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(897, 223);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter By";
            // 
            // cmbSubUnderGroup
            // 
            this.cmbSubUnderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubUnderGroup.FormattingEnabled = true;
            this.cmbSubUnderGroup.Location = new System.Drawing.Point(720, 44);
            this.cmbSubUnderGroup.Name = "cmbSubUnderGroup";
            this.cmbSubUnderGroup.Size = new System.Drawing.Size(171, 23);
            this.cmbSubUnderGroup.TabIndex = 32;
            // 
            // lblManualGroup
            // 
            this.lblManualGroup.AutoSize = true;
            this.lblManualGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblManualGroup.Location = new System.Drawing.Point(664, 48);
            this.lblManualGroup.Name = "lblManualGroup";
            this.lblManualGroup.Size = new System.Drawing.Size(50, 17);
            this.lblManualGroup.TabIndex = 33;
            this.lblManualGroup.Text = "Group:";
            this.lblManualGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // alstSubSalesMan
            // 
            this.alstSubSalesMan.Location = new System.Drawing.Point(117, 101);
            this.alstSubSalesMan.Name = "alstSubSalesMan";
            this.alstSubSalesMan.SelId = 0;
            this.alstSubSalesMan.SelText = "";
            this.alstSubSalesMan.Size = new System.Drawing.Size(88, 22);
            this.alstSubSalesMan.TabIndex = 7;
            this.alstSubSalesMan.Visible = false;
            this.alstSubSalesMan.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSubSalesMan_ShowList);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(18, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 17);
            this.label4.TabIndex = 24;
            this.label4.Text = "Sub Sales Man";
            this.label4.Visible = false;
            // 
            // alstSalesMan
            // 
            this.alstSalesMan.Location = new System.Drawing.Point(117, 73);
            this.alstSalesMan.Name = "alstSalesMan";
            this.alstSalesMan.SelId = 0;
            this.alstSalesMan.SelText = "";
            this.alstSalesMan.Size = new System.Drawing.Size(88, 22);
            this.alstSalesMan.TabIndex = 6;
            this.alstSalesMan.Visible = false;
            this.alstSalesMan.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSalesMan_ShowList);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(44, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 17);
            this.label3.TabIndex = 22;
            this.label3.Text = "Sales Man";
            this.label3.Visible = false;
            // 
            // alstSubAgent
            // 
            this.alstSubAgent.Location = new System.Drawing.Point(117, 45);
            this.alstSubAgent.Name = "alstSubAgent";
            this.alstSubAgent.SelId = 0;
            this.alstSubAgent.SelText = "";
            this.alstSubAgent.Size = new System.Drawing.Size(88, 22);
            this.alstSubAgent.TabIndex = 5;
            this.alstSubAgent.Visible = false;
            this.alstSubAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSubAgent_SelIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(43, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 17);
            this.label2.TabIndex = 20;
            this.label2.Text = "Sub Agent";
            this.label2.Visible = false;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(264, 12);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(246, 132);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 17);
            this.label16.TabIndex = 18;
            this.label16.Text = "Bill Status";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(317, 100);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(342, 21);
            this.txtCity.TabIndex = 8;
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkshowLastyer.Location = new System.Drawing.Point(598, 15);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new System.Drawing.Size(97, 21);
            this.chkshowLastyer.TabIndex = 2;
            this.chkshowLastyer.Text = "Opening Bill";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(282, 103);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 17);
            this.label14.TabIndex = 12;
            this.label14.Text = "City";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(264, 48);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 17);
            this.label18.TabIndex = 2;
            this.label18.Text = "Ledger";
            // 
            // CmbPaidType
            // 
            this.CmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPaidType.FormattingEnabled = true;
            this.CmbPaidType.Location = new System.Drawing.Point(317, 127);
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.Size = new System.Drawing.Size(342, 23);
            this.CmbPaidType.TabIndex = 9;
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(317, 44);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(342, 22);
            this.alstCustParty.TabIndex = 3;
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(317, 72);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new System.Drawing.Size(342, 22);
            this.alstAgent.TabIndex = 4;
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.ForeColor = System.Drawing.Color.Black;
            this.lblAgent.Location = new System.Drawing.Point(269, 75);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(43, 17);
            this.lblAgent.TabIndex = 6;
            this.lblAgent.Text = "Agent";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rdSupplierCityOutstanding);
            this.panel1.Controls.Add(this.rdSupplierAgentOutstanding);
            this.panel1.Controls.Add(this.rdCityOutstanding);
            this.panel1.Controls.Add(this.rdsubSalesManOutstanding);
            this.panel1.Controls.Add(this.rdSalesManOutstanding);
            this.panel1.Controls.Add(this.rdSubAgentOutstanding);
            this.panel1.Controls.Add(this.rdWorkerAgingAnalisys);
            this.panel1.Controls.Add(this.rdSuppAgingAnalisys);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.rdCustAgingAnalisys);
            this.panel1.Controls.Add(this.rdAgentOutstanding);
            this.panel1.Controls.Add(this.rdworkerOutstanding);
            this.panel1.Controls.Add(this.rdSupplierOutstanding);
            this.panel1.Controls.Add(this.rdCustomerOutstanding);
            this.panel1.Location = new System.Drawing.Point(64, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(442, 264);
            this.panel1.TabIndex = 1;
            // 
            // rdSupplierCityOutstanding
            // 
            this.rdSupplierCityOutstanding.AutoSize = true;
            this.rdSupplierCityOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSupplierCityOutstanding.Location = new System.Drawing.Point(240, 153);
            this.rdSupplierCityOutstanding.Name = "rdSupplierCityOutstanding";
            this.rdSupplierCityOutstanding.Size = new System.Drawing.Size(192, 21);
            this.rdSupplierCityOutstanding.TabIndex = 13;
            this.rdSupplierCityOutstanding.Text = "Supp CityWise -Outstanding";
            this.rdSupplierCityOutstanding.UseVisualStyleBackColor = true;
            // 
            // rdSupplierAgentOutstanding
            // 
            this.rdSupplierAgentOutstanding.AutoSize = true;
            this.rdSupplierAgentOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSupplierAgentOutstanding.Location = new System.Drawing.Point(240, 126);
            this.rdSupplierAgentOutstanding.Name = "rdSupplierAgentOutstanding";
            this.rdSupplierAgentOutstanding.Size = new System.Drawing.Size(176, 21);
            this.rdSupplierAgentOutstanding.TabIndex = 12;
            this.rdSupplierAgentOutstanding.Text = "Supp Agent -Outstanding";
            this.rdSupplierAgentOutstanding.UseVisualStyleBackColor = true;
            // 
            // rdCityOutstanding
            // 
            this.rdCityOutstanding.AutoSize = true;
            this.rdCityOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdCityOutstanding.Location = new System.Drawing.Point(14, 234);
            this.rdCityOutstanding.Name = "rdCityOutstanding";
            this.rdCityOutstanding.Size = new System.Drawing.Size(187, 21);
            this.rdCityOutstanding.TabIndex = 11;
            this.rdCityOutstanding.Text = "Cust CityWise -Outstanding";
            this.rdCityOutstanding.UseVisualStyleBackColor = true;
            this.rdCityOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdsubSalesManOutstanding
            // 
            this.rdsubSalesManOutstanding.AutoSize = true;
            this.rdsubSalesManOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdsubSalesManOutstanding.Location = new System.Drawing.Point(14, 207);
            this.rdsubSalesManOutstanding.Name = "rdsubSalesManOutstanding";
            this.rdsubSalesManOutstanding.Size = new System.Drawing.Size(184, 21);
            this.rdsubSalesManOutstanding.TabIndex = 10;
            this.rdsubSalesManOutstanding.Text = "SubSalesMan-Outstanding";
            this.rdsubSalesManOutstanding.UseVisualStyleBackColor = true;
            this.rdsubSalesManOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdSalesManOutstanding
            // 
            this.rdSalesManOutstanding.AutoSize = true;
            this.rdSalesManOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSalesManOutstanding.Location = new System.Drawing.Point(14, 180);
            this.rdSalesManOutstanding.Name = "rdSalesManOutstanding";
            this.rdSalesManOutstanding.Size = new System.Drawing.Size(164, 21);
            this.rdSalesManOutstanding.TabIndex = 9;
            this.rdSalesManOutstanding.Text = "SalesMan -Outstanding";
            this.rdSalesManOutstanding.UseVisualStyleBackColor = true;
            this.rdSalesManOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdSubAgentOutstanding
            // 
            this.rdSubAgentOutstanding.AutoSize = true;
            this.rdSubAgentOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSubAgentOutstanding.Location = new System.Drawing.Point(14, 153);
            this.rdSubAgentOutstanding.Name = "rdSubAgentOutstanding";
            this.rdSubAgentOutstanding.Size = new System.Drawing.Size(165, 21);
            this.rdSubAgentOutstanding.TabIndex = 8;
            this.rdSubAgentOutstanding.Text = "SubAgent -Outstanding";
            this.rdSubAgentOutstanding.UseVisualStyleBackColor = true;
            this.rdSubAgentOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdWorkerAgingAnalisys
            // 
            this.rdWorkerAgingAnalisys.AutoSize = true;
            this.rdWorkerAgingAnalisys.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdWorkerAgingAnalisys.Location = new System.Drawing.Point(16, 60);
            this.rdWorkerAgingAnalisys.Name = "rdWorkerAgingAnalisys";
            this.rdWorkerAgingAnalisys.Size = new System.Drawing.Size(158, 21);
            this.rdWorkerAgingAnalisys.TabIndex = 2;
            this.rdWorkerAgingAnalisys.Text = "Worker-Aging Analisys";
            this.rdWorkerAgingAnalisys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdWorkerAgingAnalisys.UseVisualStyleBackColor = true;
            this.rdWorkerAgingAnalisys.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdSuppAgingAnalisys
            // 
            this.rdSuppAgingAnalisys.AutoSize = true;
            this.rdSuppAgingAnalisys.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSuppAgingAnalisys.Location = new System.Drawing.Point(16, 31);
            this.rdSuppAgingAnalisys.Name = "rdSuppAgingAnalisys";
            this.rdSuppAgingAnalisys.Size = new System.Drawing.Size(145, 21);
            this.rdSuppAgingAnalisys.TabIndex = 1;
            this.rdSuppAgingAnalisys.Text = "Supp-Aging Analisys";
            this.rdSuppAgingAnalisys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdSuppAgingAnalisys.UseVisualStyleBackColor = true;
            this.rdSuppAgingAnalisys.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(-1, 87);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(443, 1);
            this.panel2.TabIndex = 3;
            // 
            // rdCustAgingAnalisys
            // 
            this.rdCustAgingAnalisys.AutoSize = true;
            this.rdCustAgingAnalisys.Checked = true;
            this.rdCustAgingAnalisys.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdCustAgingAnalisys.Location = new System.Drawing.Point(16, 4);
            this.rdCustAgingAnalisys.Name = "rdCustAgingAnalisys";
            this.rdCustAgingAnalisys.Size = new System.Drawing.Size(140, 21);
            this.rdCustAgingAnalisys.TabIndex = 0;
            this.rdCustAgingAnalisys.TabStop = true;
            this.rdCustAgingAnalisys.Text = "Cust-Aging Analisys";
            this.rdCustAgingAnalisys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdCustAgingAnalisys.UseVisualStyleBackColor = true;
            this.rdCustAgingAnalisys.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdAgentOutstanding
            // 
            this.rdAgentOutstanding.AutoSize = true;
            this.rdAgentOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdAgentOutstanding.Location = new System.Drawing.Point(14, 126);
            this.rdAgentOutstanding.Name = "rdAgentOutstanding";
            this.rdAgentOutstanding.Size = new System.Drawing.Size(142, 21);
            this.rdAgentOutstanding.TabIndex = 7;
            this.rdAgentOutstanding.Text = "Agent -Outstanding";
            this.rdAgentOutstanding.UseVisualStyleBackColor = true;
            this.rdAgentOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdworkerOutstanding
            // 
            this.rdworkerOutstanding.AutoSize = true;
            this.rdworkerOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdworkerOutstanding.Location = new System.Drawing.Point(240, 207);
            this.rdworkerOutstanding.Name = "rdworkerOutstanding";
            this.rdworkerOutstanding.Size = new System.Drawing.Size(154, 21);
            this.rdworkerOutstanding.TabIndex = 6;
            this.rdworkerOutstanding.Text = "Worker - Outstanding";
            this.rdworkerOutstanding.UseVisualStyleBackColor = true;
            this.rdworkerOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdSupplierOutstanding
            // 
            this.rdSupplierOutstanding.AutoSize = true;
            this.rdSupplierOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdSupplierOutstanding.Location = new System.Drawing.Point(240, 99);
            this.rdSupplierOutstanding.Name = "rdSupplierOutstanding";
            this.rdSupplierOutstanding.Size = new System.Drawing.Size(159, 21);
            this.rdSupplierOutstanding.TabIndex = 5;
            this.rdSupplierOutstanding.Text = "Supplier - Outstanding";
            this.rdSupplierOutstanding.UseVisualStyleBackColor = true;
            this.rdSupplierOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // rdCustomerOutstanding
            // 
            this.rdCustomerOutstanding.AutoSize = true;
            this.rdCustomerOutstanding.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdCustomerOutstanding.Location = new System.Drawing.Point(14, 99);
            this.rdCustomerOutstanding.Name = "rdCustomerOutstanding";
            this.rdCustomerOutstanding.Size = new System.Drawing.Size(136, 21);
            this.rdCustomerOutstanding.TabIndex = 4;
            this.rdCustomerOutstanding.Text = "Cust - Outstanding";
            this.rdCustomerOutstanding.UseVisualStyleBackColor = true;
            this.rdCustomerOutstanding.CheckedChanged += new System.EventHandler(this.rdCustAgingAnalisys_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 0;
            this.label1.Visible = false;
            // 
            // grpAgeing
            // 
            this.grpAgeing.Controls.Add(this.chkShowOpening);
            this.grpAgeing.Controls.Add(this.chkKPL);
            this.grpAgeing.Controls.Add(this.chkSPL);
            this.grpAgeing.Controls.Add(this.chkSJM);
            this.grpAgeing.Controls.Add(this.chkZENVATEC);
            this.grpAgeing.Controls.Add(this.chkAllAccount);
            this.grpAgeing.Controls.Add(this.chkCredit);
            this.grpAgeing.Controls.Add(this.chkOnAcc);
            this.grpAgeing.Location = new System.Drawing.Point(542, 25);
            this.grpAgeing.Name = "grpAgeing";
            this.grpAgeing.Size = new System.Drawing.Size(181, 285);
            this.grpAgeing.TabIndex = 3;
            this.grpAgeing.TabStop = false;
            // 
            // chkKPL
            // 
            this.chkKPL.AutoSize = true;
            this.chkKPL.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkKPL.Location = new System.Drawing.Point(32, 258);
            this.chkKPL.Name = "chkKPL";
            this.chkKPL.Size = new System.Drawing.Size(48, 21);
            this.chkKPL.TabIndex = 24;
            this.chkKPL.Text = "KPL";
            this.chkKPL.UseVisualStyleBackColor = true;
            // 
            // chkSPL
            // 
            this.chkSPL.AutoSize = true;
            this.chkSPL.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSPL.Location = new System.Drawing.Point(32, 231);
            this.chkSPL.Name = "chkSPL";
            this.chkSPL.Size = new System.Drawing.Size(47, 21);
            this.chkSPL.TabIndex = 23;
            this.chkSPL.Text = "SPL";
            this.chkSPL.UseVisualStyleBackColor = true;
            // 
            // chkSJM
            // 
            this.chkSJM.AutoSize = true;
            this.chkSJM.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSJM.Location = new System.Drawing.Point(32, 204);
            this.chkSJM.Name = "chkSJM";
            this.chkSJM.Size = new System.Drawing.Size(51, 21);
            this.chkSJM.TabIndex = 22;
            this.chkSJM.Text = "SJM";
            this.chkSJM.UseVisualStyleBackColor = true;
            // 
            // chkZENVATEC
            // 
            this.chkZENVATEC.AutoSize = true;
            this.chkZENVATEC.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkZENVATEC.Location = new System.Drawing.Point(32, 177);
            this.chkZENVATEC.Name = "chkZENVATEC";
            this.chkZENVATEC.Size = new System.Drawing.Size(48, 21);
            this.chkZENVATEC.TabIndex = 21;
            this.chkZENVATEC.Text = "ZENVATEC";
            this.chkZENVATEC.UseVisualStyleBackColor = true;
            // 
            // chkAllAccount
            // 
            this.chkAllAccount.AutoSize = true;
            this.chkAllAccount.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkAllAccount.Location = new System.Drawing.Point(25, 74);
            this.chkAllAccount.Name = "chkAllAccount";
            this.chkAllAccount.Size = new System.Drawing.Size(93, 21);
            this.chkAllAccount.TabIndex = 19;
            this.chkAllAccount.Text = "All Account";
            this.chkAllAccount.UseVisualStyleBackColor = true;
            // 
            // chkCredit
            // 
            this.chkCredit.AutoSize = true;
            this.chkCredit.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkCredit.Location = new System.Drawing.Point(25, 47);
            this.chkCredit.Name = "chkCredit";
            this.chkCredit.Size = new System.Drawing.Size(101, 21);
            this.chkCredit.TabIndex = 20;
            this.chkCredit.Text = "Show Credit ";
            this.chkCredit.UseVisualStyleBackColor = true;
            this.chkCredit.CheckedChanged += new System.EventHandler(this.chkCredit_CheckedChanged);
            // 
            // chkOnAcc
            // 
            this.chkOnAcc.AutoSize = true;
            this.chkOnAcc.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkOnAcc.Location = new System.Drawing.Point(25, 20);
            this.chkOnAcc.Name = "chkOnAcc";
            this.chkOnAcc.Size = new System.Drawing.Size(138, 21);
            this.chkOnAcc.TabIndex = 19;
            this.chkOnAcc.Text = "On Account Adjust";
            this.chkOnAcc.UseVisualStyleBackColor = true;
            // 
            // grpDueList
            // 
            this.grpDueList.Controls.Add(this.chkAllCompany);
            this.grpDueList.Controls.Add(this.rdFormate2);
            this.grpDueList.Controls.Add(this.rdFormate1);
            this.grpDueList.Location = new System.Drawing.Point(542, 25);
            this.grpDueList.Name = "grpDueList";
            this.grpDueList.Size = new System.Drawing.Size(181, 229);
            this.grpDueList.TabIndex = 2;
            this.grpDueList.TabStop = false;
            this.grpDueList.Visible = false;
            // 
            // chkAllCompany
            // 
            this.chkAllCompany.AutoSize = true;
            this.chkAllCompany.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkAllCompany.Location = new System.Drawing.Point(25, 90);
            this.chkAllCompany.Name = "chkAllCompany";
            this.chkAllCompany.Size = new System.Drawing.Size(100, 21);
            this.chkAllCompany.TabIndex = 19;
            this.chkAllCompany.Text = "All Company";
            this.chkAllCompany.UseVisualStyleBackColor = true;
            // 
            // rdFormate2
            // 
            this.rdFormate2.AutoSize = true;
            this.rdFormate2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdFormate2.Location = new System.Drawing.Point(25, 54);
            this.rdFormate2.Name = "rdFormate2";
            this.rdFormate2.Size = new System.Drawing.Size(85, 21);
            this.rdFormate2.TabIndex = 2;
            this.rdFormate2.Text = "Formate 2";
            this.rdFormate2.UseVisualStyleBackColor = true;
            // 
            // rdFormate1
            // 
            this.rdFormate1.AutoSize = true;
            this.rdFormate1.Checked = true;
            this.rdFormate1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdFormate1.Location = new System.Drawing.Point(25, 27);
            this.rdFormate1.Name = "rdFormate1";
            this.rdFormate1.Size = new System.Drawing.Size(85, 21);
            this.rdFormate1.TabIndex = 1;
            this.rdFormate1.TabStop = true;
            this.rdFormate1.Text = "Formate 1";
            this.rdFormate1.UseVisualStyleBackColor = true;
            // 
            // chkShowOpening
            // 
            this.chkShowOpening.AutoSize = true;
            this.chkShowOpening.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkShowOpening.Location = new System.Drawing.Point(25, 101);
            this.chkShowOpening.Name = "chkShowOpening";
            this.chkShowOpening.Size = new System.Drawing.Size(113, 21);
            this.chkShowOpening.TabIndex = 25;
            this.chkShowOpening.Text = "Show Opening";
            this.chkShowOpening.UseVisualStyleBackColor = true;
            // 
            // frmMISOutstandingReports
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmMISOutstandingReports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMISOutstandingReports_Load);
            this.Activated += new System.EventHandler(this.frmMISOutstandingReports_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMISOutstandingReports_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpAgeing.ResumeLayout(false);
            this.grpAgeing.PerformLayout();
            this.grpDueList.ResumeLayout(false);
            this.grpDueList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox CmbPaidType;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label1;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdCustomerOutstanding;
        private System.Windows.Forms.RadioButton rdworkerOutstanding;
        private System.Windows.Forms.RadioButton rdSupplierOutstanding;
        private System.Windows.Forms.RadioButton rdCustAgingAnalisys;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpAgeing;
        private System.Windows.Forms.RadioButton rdFormate1;
        private System.Windows.Forms.RadioButton rdFormate2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdAgentOutstanding;
        private System.Windows.Forms.RadioButton rdWorkerAgingAnalisys;
        private System.Windows.Forms.RadioButton rdSuppAgingAnalisys;
        private System.Windows.Forms.CheckBox chkOnAcc;
        private System.Windows.Forms.CheckBox chkCredit;
        private System.Windows.Forms.CheckBox chkAllAccount;
        private System.Windows.Forms.CheckBox chkAllCompany;
        private System.Windows.Forms.GroupBox grpDueList;
        private System.Windows.Forms.CheckBox chkSPL;
        private System.Windows.Forms.CheckBox chkSJM;
        private System.Windows.Forms.CheckBox chkZENVATEC;
        private System.Windows.Forms.CheckBox chkKPL;


        private System.Windows.Forms.RadioButton rdCityOutstanding;
        private System.Windows.Forms.RadioButton rdsubSalesManOutstanding;
        private System.Windows.Forms.RadioButton rdSalesManOutstanding;
        private System.Windows.Forms.RadioButton rdSubAgentOutstanding;
        private ObbeNix.ObbeNixGrid alstSubSalesMan;
        private System.Windows.Forms.Label label4;
        private ObbeNix.ObbeNixGrid alstSalesMan;
        private System.Windows.Forms.Label label3;
        private ObbeNix.ObbeNixGrid alstSubAgent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdSupplierCityOutstanding;
        private System.Windows.Forms.RadioButton rdSupplierAgentOutstanding;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.Label lblManualGroup;
        private System.Windows.Forms.CheckBox chkShowOpening;


    }
}
