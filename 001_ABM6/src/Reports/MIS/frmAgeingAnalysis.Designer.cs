namespace ABM_6.Reports.MIS
{
    partial class frmAgeingAnalysis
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
            this.button1 = new System.Windows.Forms.Button();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtToMail = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.chkEmail = new System.Windows.Forms.CheckBox();
            this.chkOnAcc = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.rdDueDate = new System.Windows.Forms.RadioButton();
            this.rdbilldate = new System.Windows.Forms.RadioButton();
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
            this.rdCustAgingAnalisys1 = new System.Windows.Forms.RadioButton();
            this.rdWorkerAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.rdSuppAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.rdCustAgingAnalisys = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.chkTillDate = new System.Windows.Forms.CheckBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.pnlFooter.Controls.Add(this.button1);
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(290, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(186, 25);
            this.button1.TabIndex = 4;
            this.button1.Text = "&Email In BackGround";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(102, 8);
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
            this.rbtnWithAdd.Location = new System.Drawing.Point(3, 8);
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
            this.gbWork.Controls.Add(this.txtToMail);
            this.gbWork.Controls.Add(this.lblTo);
            this.gbWork.Controls.Add(this.chkEmail);
            this.gbWork.Controls.Add(this.chkOnAcc);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // 
            // txtToMail
            // 
            this.txtToMail.Location = new System.Drawing.Point(443, 509);
            this.txtToMail.Name = "txtToMail";
            this.txtToMail.Size = new System.Drawing.Size(260, 21);
            this.txtToMail.TabIndex = 22;
            this.txtToMail.Visible = false;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblTo.Location = new System.Drawing.Point(409, 512);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(32, 17);
            this.lblTo.TabIndex = 21;
            this.lblTo.Text = "To : ";
            this.lblTo.Visible = false;
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEmail.Location = new System.Drawing.Point(348, 514);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Size = new System.Drawing.Size(56, 17);
            this.chkEmail.TabIndex = 20;
            this.chkEmail.Text = "Email";
            this.chkEmail.UseVisualStyleBackColor = true;
            this.chkEmail.CheckedChanged += new System.EventHandler(this.chkEmail_CheckedChanged);
            // 
            // chkOnAcc
            // 
            this.chkOnAcc.AutoSize = true;
            this.chkOnAcc.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkOnAcc.Location = new System.Drawing.Point(381, 195);
            this.chkOnAcc.Name = "chkOnAcc";
            this.chkOnAcc.Size = new System.Drawing.Size(354, 21);
            this.chkOnAcc.TabIndex = 19;
            this.chkOnAcc.Text = "Adjust on A/C Rcpt/Pymts against invoices (As per FIFO)";
            this.chkOnAcc.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTillDate);
            this.groupBox1.Controls.Add(this.panel2);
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
            this.groupBox1.Location = new System.Drawing.Point(83, 222);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(897, 244);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter By";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.rdDueDate);
            this.panel2.Controls.Add(this.rdbilldate);
            this.panel2.Location = new System.Drawing.Point(310, 174);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 46);
            this.panel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "Aging analysis by : ";
            // 
            // rdDueDate
            // 
            this.rdDueDate.AutoSize = true;
            this.rdDueDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdDueDate.Location = new System.Drawing.Point(216, 13);
            this.rdDueDate.Name = "rdDueDate";
            this.rdDueDate.Size = new System.Drawing.Size(81, 21);
            this.rdDueDate.TabIndex = 1;
            this.rdDueDate.Text = "Due Date";
            this.rdDueDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdDueDate.UseVisualStyleBackColor = true;
            // 
            // rdbilldate
            // 
            this.rdbilldate.AutoSize = true;
            this.rdbilldate.Checked = true;
            this.rdbilldate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdbilldate.Location = new System.Drawing.Point(136, 13);
            this.rdbilldate.Name = "rdbilldate";
            this.rdbilldate.Size = new System.Drawing.Size(74, 21);
            this.rdbilldate.TabIndex = 0;
            this.rdbilldate.TabStop = true;
            this.rdbilldate.Text = "Bill Date";
            this.rdbilldate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbilldate.UseVisualStyleBackColor = true;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(257, 23);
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
            this.label16.Location = new System.Drawing.Point(239, 143);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 17);
            this.label16.TabIndex = 18;
            this.label16.Text = "Bill Status";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(310, 111);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(342, 21);
            this.txtCity.TabIndex = 8;
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkshowLastyer.Location = new System.Drawing.Point(591, 28);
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
            this.label14.Location = new System.Drawing.Point(275, 114);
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
            this.label18.Location = new System.Drawing.Point(257, 59);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 17);
            this.label18.TabIndex = 2;
            this.label18.Text = "Ledger";
            // 
            // CmbPaidType
            // 
            this.CmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPaidType.FormattingEnabled = true;
            this.CmbPaidType.Location = new System.Drawing.Point(310, 138);
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.Size = new System.Drawing.Size(342, 23);
            this.CmbPaidType.TabIndex = 9;
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(310, 55);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(342, 22);
            this.alstCustParty.TabIndex = 3;
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(310, 83);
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
            this.lblAgent.Location = new System.Drawing.Point(262, 86);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(43, 17);
            this.lblAgent.TabIndex = 6;
            this.lblAgent.Text = "Agent";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rdCustAgingAnalisys1);
            this.panel1.Controls.Add(this.rdWorkerAgingAnalisys);
            this.panel1.Controls.Add(this.rdSuppAgingAnalisys);
            this.panel1.Controls.Add(this.rdCustAgingAnalisys);
            this.panel1.Location = new System.Drawing.Point(64, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(442, 154);
            this.panel1.TabIndex = 1;
            // 
            // rdCustAgingAnalisys1
            // 
            this.rdCustAgingAnalisys1.AutoSize = true;
            this.rdCustAgingAnalisys1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdCustAgingAnalisys1.Location = new System.Drawing.Point(212, 4);
            this.rdCustAgingAnalisys1.Name = "rdCustAgingAnalisys1";
            this.rdCustAgingAnalisys1.Size = new System.Drawing.Size(186, 21);
            this.rdCustAgingAnalisys1.TabIndex = 3;
            this.rdCustAgingAnalisys1.Text = "Cust Age Wise Outstanding";
            this.rdCustAgingAnalisys1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdCustAgingAnalisys1.UseVisualStyleBackColor = true;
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 0;
            this.label1.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // chkTillDate
            // 
            this.chkTillDate.AutoSize = true;
            this.chkTillDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkTillDate.Location = new System.Drawing.Point(709, 28);
            this.chkTillDate.Name = "chkTillDate";
            this.chkTillDate.Size = new System.Drawing.Size(71, 21);
            this.chkTillDate.TabIndex = 19;
            this.chkTillDate.Text = "TillDate";
            this.chkTillDate.UseVisualStyleBackColor = true;
            // 
            // frmAgeingAnalysis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmAgeingAnalysis";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmAgeingAnalysis_Load);
            this.Activated += new System.EventHandler(this.frmAgeingAnalysis_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAgeingAnalysis_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkOnAcc;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdWorkerAgingAnalisys;
        private System.Windows.Forms.RadioButton rdSuppAgingAnalisys;
        private System.Windows.Forms.RadioButton rdCustAgingAnalisys;
        private System.Windows.Forms.TextBox txtToMail;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdDueDate;
        private System.Windows.Forms.RadioButton rdbilldate;
        private System.Windows.Forms.RadioButton rdCustAgingAnalisys1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chkTillDate;
    }
}
