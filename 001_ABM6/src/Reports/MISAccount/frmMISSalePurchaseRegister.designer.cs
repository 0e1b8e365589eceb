namespace ABM_6.Reports.MISAccount
{
    partial class frmMISSalePurchaseRegister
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdOrdeyBy2 = new System.Windows.Forms.RadioButton();
            this.rdOrdeyBy = new System.Windows.Forms.RadioButton();
            this.rdOrdeyBy1 = new System.Windows.Forms.RadioButton();
            this.rdOrdeyBy3 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdGroupType5 = new System.Windows.Forms.RadioButton();
            this.rdGroupTypeDefault = new System.Windows.Forms.RadioButton();
            this.rdGroupType4 = new System.Windows.Forms.RadioButton();
            this.rdGroupType3 = new System.Windows.Forms.RadioButton();
            this.rdGroupType2 = new System.Windows.Forms.RadioButton();
            this.rdGroupType1 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdType3 = new System.Windows.Forms.RadioButton();
            this.rdTypeDefault = new System.Windows.Forms.RadioButton();
            this.rdType2 = new System.Windows.Forms.RadioButton();
            this.rdType1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkPurchaseReturn = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdJobwork = new System.Windows.Forms.RadioButton();
            this.rdPR = new System.Windows.Forms.RadioButton();
            this.chkSalesReturn = new System.Windows.Forms.CheckBox();
            this.rdPurchase = new System.Windows.Forms.RadioButton();
            this.rdSR = new System.Windows.Forms.RadioButton();
            this.rdInvoice = new System.Windows.Forms.RadioButton();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAgent = new System.Windows.Forms.Label();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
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
            this.pnlFooter.TabIndex = 189;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnWithoutAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(414, 12);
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
            this.btnPrint.Location = new System.Drawing.Point(557, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(65, 29);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnWithAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithAdd.Location = new System.Drawing.Point(315, 12);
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
            this.btnCancel.Location = new System.Drawing.Point(628, 8);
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
            this.pnlHeader.TabIndex = 189;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(339, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "REPORT";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox4);
            this.gbWork.Controls.Add(this.groupBox3);
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 12;
            this.gbWork.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdOrdeyBy2);
            this.groupBox3.Controls.Add(this.rdOrdeyBy);
            this.groupBox3.Controls.Add(this.rdOrdeyBy1);
            this.groupBox3.Controls.Add(this.rdOrdeyBy3);
            this.groupBox3.Location = new System.Drawing.Point(675, 38);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(181, 213);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "&Order by";
            // 
            // rdOrdeyBy2
            // 
            this.rdOrdeyBy2.AutoSize = true;
            this.rdOrdeyBy2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdOrdeyBy2.Location = new System.Drawing.Point(28, 87);
            this.rdOrdeyBy2.Name = "rdOrdeyBy2";
            this.rdOrdeyBy2.Size = new System.Drawing.Size(77, 21);
            this.rdOrdeyBy2.TabIndex = 2;
            this.rdOrdeyBy2.Text = "Monthly";
            this.rdOrdeyBy2.UseVisualStyleBackColor = true;
            // 
            // rdOrdeyBy
            // 
            this.rdOrdeyBy.AutoSize = true;
            this.rdOrdeyBy.Checked = true;
            this.rdOrdeyBy.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdOrdeyBy.Location = new System.Drawing.Point(28, 33);
            this.rdOrdeyBy.Name = "rdOrdeyBy";
            this.rdOrdeyBy.Size = new System.Drawing.Size(69, 21);
            this.rdOrdeyBy.TabIndex = 0;
            this.rdOrdeyBy.TabStop = true;
            this.rdOrdeyBy.Text = "Default";
            this.rdOrdeyBy.UseVisualStyleBackColor = true;
            // 
            // rdOrdeyBy1
            // 
            this.rdOrdeyBy1.AutoSize = true;
            this.rdOrdeyBy1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdOrdeyBy1.Location = new System.Drawing.Point(28, 60);
            this.rdOrdeyBy1.Name = "rdOrdeyBy1";
            this.rdOrdeyBy1.Size = new System.Drawing.Size(80, 21);
            this.rdOrdeyBy1.TabIndex = 1;
            this.rdOrdeyBy1.Text = "Datewise";
            this.rdOrdeyBy1.UseVisualStyleBackColor = true;
            // 
            // rdOrdeyBy3
            // 
            this.rdOrdeyBy3.AutoSize = true;
            this.rdOrdeyBy3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdOrdeyBy3.Location = new System.Drawing.Point(28, 114);
            this.rdOrdeyBy3.Name = "rdOrdeyBy3";
            this.rdOrdeyBy3.Size = new System.Drawing.Size(74, 21);
            this.rdOrdeyBy3.TabIndex = 3;
            this.rdOrdeyBy3.Text = "Quartily";
            this.rdOrdeyBy3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdGroupType5);
            this.groupBox2.Controls.Add(this.rdGroupTypeDefault);
            this.groupBox2.Controls.Add(this.rdGroupType4);
            this.groupBox2.Controls.Add(this.rdGroupType3);
            this.groupBox2.Controls.Add(this.rdGroupType2);
            this.groupBox2.Controls.Add(this.rdGroupType1);
            this.groupBox2.Location = new System.Drawing.Point(469, 38);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(181, 213);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "&GroupBy";
            // 
            // rdGroupType5
            // 
            this.rdGroupType5.AutoSize = true;
            this.rdGroupType5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupType5.Location = new System.Drawing.Point(19, 168);
            this.rdGroupType5.Name = "rdGroupType5";
            this.rdGroupType5.Size = new System.Drawing.Size(90, 21);
            this.rdGroupType5.TabIndex = 5;
            this.rdGroupType5.Text = "AgentWise";
            this.rdGroupType5.UseVisualStyleBackColor = true;
            // 
            // rdGroupTypeDefault
            // 
            this.rdGroupTypeDefault.AutoSize = true;
            this.rdGroupTypeDefault.Checked = true;
            this.rdGroupTypeDefault.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupTypeDefault.Location = new System.Drawing.Point(19, 33);
            this.rdGroupTypeDefault.Name = "rdGroupTypeDefault";
            this.rdGroupTypeDefault.Size = new System.Drawing.Size(69, 21);
            this.rdGroupTypeDefault.TabIndex = 0;
            this.rdGroupTypeDefault.TabStop = true;
            this.rdGroupTypeDefault.Text = "Default";
            this.rdGroupTypeDefault.UseVisualStyleBackColor = true;
            // 
            // rdGroupType4
            // 
            this.rdGroupType4.AutoSize = true;
            this.rdGroupType4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupType4.Location = new System.Drawing.Point(19, 141);
            this.rdGroupType4.Name = "rdGroupType4";
            this.rdGroupType4.Size = new System.Drawing.Size(86, 21);
            this.rdGroupType4.TabIndex = 4;
            this.rdGroupType4.Text = "PartyWise";
            this.rdGroupType4.UseVisualStyleBackColor = true;
            // 
            // rdGroupType3
            // 
            this.rdGroupType3.AutoSize = true;
            this.rdGroupType3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupType3.Location = new System.Drawing.Point(19, 114);
            this.rdGroupType3.Name = "rdGroupType3";
            this.rdGroupType3.Size = new System.Drawing.Size(80, 21);
            this.rdGroupType3.TabIndex = 3;
            this.rdGroupType3.Text = "Sales A/C";
            this.rdGroupType3.UseVisualStyleBackColor = true;
            // 
            // rdGroupType2
            // 
            this.rdGroupType2.AutoSize = true;
            this.rdGroupType2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupType2.Location = new System.Drawing.Point(19, 87);
            this.rdGroupType2.Name = "rdGroupType2";
            this.rdGroupType2.Size = new System.Drawing.Size(98, 21);
            this.rdGroupType2.TabIndex = 2;
            this.rdGroupType2.Text = "InvoiceType";
            this.rdGroupType2.UseVisualStyleBackColor = true;
            // 
            // rdGroupType1
            // 
            this.rdGroupType1.AutoSize = true;
            this.rdGroupType1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdGroupType1.Location = new System.Drawing.Point(19, 60);
            this.rdGroupType1.Name = "rdGroupType1";
            this.rdGroupType1.Size = new System.Drawing.Size(74, 21);
            this.rdGroupType1.TabIndex = 1;
            this.rdGroupType1.Text = "TaxType";
            this.rdGroupType1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdType3);
            this.groupBox1.Controls.Add(this.rdTypeDefault);
            this.groupBox1.Controls.Add(this.rdType2);
            this.groupBox1.Controls.Add(this.rdType1);
            this.groupBox1.Location = new System.Drawing.Point(263, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 213);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "&Type";
            // 
            // rdType3
            // 
            this.rdType3.AutoSize = true;
            this.rdType3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdType3.Location = new System.Drawing.Point(15, 114);
            this.rdType3.Name = "rdType3";
            this.rdType3.Size = new System.Drawing.Size(111, 21);
            this.rdType3.TabIndex = 3;
            this.rdType3.Text = "Detail Register";
            this.rdType3.UseVisualStyleBackColor = true;
            // 
            // rdTypeDefault
            // 
            this.rdTypeDefault.AutoSize = true;
            this.rdTypeDefault.Checked = true;
            this.rdTypeDefault.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdTypeDefault.Location = new System.Drawing.Point(15, 33);
            this.rdTypeDefault.Name = "rdTypeDefault";
            this.rdTypeDefault.Size = new System.Drawing.Size(69, 21);
            this.rdTypeDefault.TabIndex = 0;
            this.rdTypeDefault.TabStop = true;
            this.rdTypeDefault.Text = "Default";
            this.rdTypeDefault.UseVisualStyleBackColor = true;
            // 
            // rdType2
            // 
            this.rdType2.AutoSize = true;
            this.rdType2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdType2.Location = new System.Drawing.Point(15, 87);
            this.rdType2.Name = "rdType2";
            this.rdType2.Size = new System.Drawing.Size(131, 21);
            this.rdType2.TabIndex = 2;
            this.rdType2.Text = "Register With Qty";
            this.rdType2.UseVisualStyleBackColor = true;
            // 
            // rdType1
            // 
            this.rdType1.AutoSize = true;
            this.rdType1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdType1.Location = new System.Drawing.Point(15, 60);
            this.rdType1.Name = "rdType1";
            this.rdType1.Size = new System.Drawing.Size(132, 21);
            this.rdType1.TabIndex = 1;
            this.rdType1.Text = "Add Less Amount ";
            this.rdType1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.chkPurchaseReturn);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.rdJobwork);
            this.panel1.Controls.Add(this.rdPR);
            this.panel1.Controls.Add(this.chkSalesReturn);
            this.panel1.Controls.Add(this.rdPurchase);
            this.panel1.Controls.Add(this.rdSR);
            this.panel1.Controls.Add(this.rdInvoice);
            this.panel1.Location = new System.Drawing.Point(19, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 244);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(-1, 201);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 1);
            this.panel3.TabIndex = 3;
            // 
            // chkPurchaseReturn
            // 
            this.chkPurchaseReturn.AutoSize = true;
            this.chkPurchaseReturn.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPurchaseReturn.Location = new System.Drawing.Point(38, 141);
            this.chkPurchaseReturn.Name = "chkPurchaseReturn";
            this.chkPurchaseReturn.Size = new System.Drawing.Size(157, 21);
            this.chkPurchaseReturn.TabIndex = 6;
            this.chkPurchaseReturn.Text = "With Purchase Return";
            this.chkPurchaseReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkPurchaseReturn.UseVisualStyleBackColor = true;
            this.chkPurchaseReturn.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(-1, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 1);
            this.panel2.TabIndex = 2;
            // 
            // rdJobwork
            // 
            this.rdJobwork.AutoSize = true;
            this.rdJobwork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdJobwork.Location = new System.Drawing.Point(13, 210);
            this.rdJobwork.Name = "rdJobwork";
            this.rdJobwork.Size = new System.Drawing.Size(128, 21);
            this.rdJobwork.TabIndex = 5;
            this.rdJobwork.Text = "Jobwork Register";
            this.rdJobwork.UseVisualStyleBackColor = true;
            this.rdJobwork.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // rdPR
            // 
            this.rdPR.AutoSize = true;
            this.rdPR.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdPR.Location = new System.Drawing.Point(13, 167);
            this.rdPR.Name = "rdPR";
            this.rdPR.Size = new System.Drawing.Size(178, 21);
            this.rdPR.TabIndex = 4;
            this.rdPR.Text = "Purchase Return Register ";
            this.rdPR.UseVisualStyleBackColor = true;
            this.rdPR.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // chkSalesReturn
            // 
            this.chkSalesReturn.AutoSize = true;
            this.chkSalesReturn.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSalesReturn.Location = new System.Drawing.Point(38, 40);
            this.chkSalesReturn.Name = "chkSalesReturn";
            this.chkSalesReturn.Size = new System.Drawing.Size(132, 21);
            this.chkSalesReturn.TabIndex = 5;
            this.chkSalesReturn.Text = "With sales Return";
            this.chkSalesReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkSalesReturn.UseVisualStyleBackColor = true;
            this.chkSalesReturn.Visible = false;
            // 
            // rdPurchase
            // 
            this.rdPurchase.AutoSize = true;
            this.rdPurchase.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdPurchase.Location = new System.Drawing.Point(13, 115);
            this.rdPurchase.Name = "rdPurchase";
            this.rdPurchase.Size = new System.Drawing.Size(131, 21);
            this.rdPurchase.TabIndex = 3;
            this.rdPurchase.Text = "Purchase Register";
            this.rdPurchase.UseVisualStyleBackColor = true;
            this.rdPurchase.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // rdSR
            // 
            this.rdSR.AutoSize = true;
            this.rdSR.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSR.Location = new System.Drawing.Point(13, 66);
            this.rdSR.Name = "rdSR";
            this.rdSR.Size = new System.Drawing.Size(151, 21);
            this.rdSR.TabIndex = 1;
            this.rdSR.Text = "Sales Return Register";
            this.rdSR.UseVisualStyleBackColor = true;
            this.rdSR.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // rdInvoice
            // 
            this.rdInvoice.AutoSize = true;
            this.rdInvoice.Checked = true;
            this.rdInvoice.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdInvoice.Location = new System.Drawing.Point(13, 14);
            this.rdInvoice.Name = "rdInvoice";
            this.rdInvoice.Size = new System.Drawing.Size(107, 21);
            this.rdInvoice.TabIndex = 0;
            this.rdInvoice.TabStop = true;
            this.rdInvoice.Text = "Sales Register";
            this.rdInvoice.UseVisualStyleBackColor = true;
            this.rdInvoice.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(259, 47);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 6;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(312, 107);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new System.Drawing.Size(319, 22);
            this.alstAgent.TabIndex = 8;
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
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
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.ForeColor = System.Drawing.Color.Black;
            this.lblAgent.Location = new System.Drawing.Point(260, 110);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(43, 17);
            this.lblAgent.TabIndex = 6;
            this.lblAgent.Text = "Agent";
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(312, 79);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(319, 22);
            this.alstCustParty.TabIndex = 7;
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(249, 82);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(57, 17);
            this.label18.TabIndex = 2;
            this.label18.Text = "Account";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(273, 138);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 17);
            this.label14.TabIndex = 12;
            this.label14.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(312, 135);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(319, 21);
            this.txtCity.TabIndex = 9;
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.amPeriod);
            this.groupBox4.Controls.Add(this.txtCity);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.alstCustParty);
            this.groupBox4.Controls.Add(this.alstAgent);
            this.groupBox4.Controls.Add(this.lblAgent);
            this.groupBox4.Location = new System.Drawing.Point(19, 288);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(837, 218);
            this.groupBox4.TabIndex = 192;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Filter By";
            // 
            // frmMISSalePurchaseRegister
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmMISSalePurchaseRegister";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMISSalePurchaseRegister_Load);
            this.Activated += new System.EventHandler(this.frmMISSalePurchaseRegister_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMISSalePurchaseRegister_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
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
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label1;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdPR;
        private System.Windows.Forms.RadioButton rdPurchase;
        private System.Windows.Forms.RadioButton rdSR;
        private System.Windows.Forms.RadioButton rdJobwork;
        private System.Windows.Forms.CheckBox chkSalesReturn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdGroupType5;
        private System.Windows.Forms.RadioButton rdGroupType4;
        private System.Windows.Forms.RadioButton rdGroupType2;
        private System.Windows.Forms.RadioButton rdGroupType1;
        private System.Windows.Forms.RadioButton rdGroupType3;
        private System.Windows.Forms.RadioButton rdGroupTypeDefault;
        private System.Windows.Forms.RadioButton rdType3;
        private System.Windows.Forms.RadioButton rdType2;
        private System.Windows.Forms.RadioButton rdType1;
        private System.Windows.Forms.RadioButton rdTypeDefault;
        private System.Windows.Forms.RadioButton rdOrdeyBy2;
        private System.Windows.Forms.RadioButton rdOrdeyBy1;
        private System.Windows.Forms.RadioButton rdOrdeyBy3;
        private System.Windows.Forms.RadioButton rdOrdeyBy;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkPurchaseReturn;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdInvoice;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
