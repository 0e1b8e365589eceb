namespace ABM_6.Forms.Account
{
    partial class frmSupplierWELNEFENList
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
            this.btnPhoneBook = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.btnPendingBills = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbEnvelopeType = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnEnvelope = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkAgentName = new System.Windows.Forms.CheckBox();
            this.chkOpening = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbYesNo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.alstState = new TeldeRia.TeldeRia();
            this.cmbBlackList = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFilterBy = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbUnderGrp = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbCommtype = new System.Windows.Forms.ComboBox();
            this.lblBrand = new System.Windows.Forms.Label();
            this.txtBrandName = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtcommPer = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.btnPhoneBook);
            this.gbMain.Controls.Add(this.btnDetails);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.btnPrintNew);
            this.gbMain.Controls.Add(this.btnEnvelope);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " ";
            // 
            // btnPhoneBook
            // 
            this.btnPhoneBook.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPhoneBook.ForeColor = System.Drawing.Color.Purple;
            this.btnPhoneBook.Location = new System.Drawing.Point(248, 685);
            this.btnPhoneBook.Name = "btnPhoneBook";
            this.btnPhoneBook.Size = new System.Drawing.Size(95, 35);
            this.btnPhoneBook.TabIndex = 9;
            this.btnPhoneBook.Text = "&PhoneBook";
            this.btnPhoneBook.UseVisualStyleBackColor = true;
            this.btnPhoneBook.Visible = false;
            this.btnPhoneBook.Click += new System.EventHandler(this.btnPhoneBook_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetails.ForeColor = System.Drawing.Color.Purple;
            this.btnDetails.Location = new System.Drawing.Point(346, 685);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(95, 35);
            this.btnDetails.TabIndex = 8;
            this.btnDetails.Text = "&Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Visible = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.button1);
            this.pnlFooter.Controls.Add(this.btnExcel);
            this.pnlFooter.Controls.Add(this.txtNo);
            this.pnlFooter.Controls.Add(this.btnPendingBills);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.cmbEnvelopeType);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1011, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(586, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(153, 26);
            this.button1.TabIndex = 44;
            this.button1.Text = "Update main party in Bill";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.Purple;
            this.btnExcel.Location = new System.Drawing.Point(368, 2);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(44, 24);
            this.btnExcel.TabIndex = 43;
            this.btnExcel.Text = "&Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // txtNo
            // 
            this.txtNo.Location = new System.Drawing.Point(234, 4);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(39, 20);
            this.txtNo.TabIndex = 13;
            this.txtNo.Text = "1";
            this.txtNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNo_KeyPress);
            // 
            // btnPendingBills
            // 
            this.btnPendingBills.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPendingBills.Location = new System.Drawing.Point(416, 9);
            this.btnPendingBills.Name = "btnPendingBills";
            this.btnPendingBills.Size = new System.Drawing.Size(136, 24);
            this.btnPendingBills.TabIndex = 3;
            this.btnPendingBills.Text = "Show Pending Bills";
            this.btnPendingBills.UseVisualStyleBackColor = true;
            this.btnPendingBills.Visible = false;
            this.btnPendingBills.Click += new System.EventHandler(this.btnPendingBills_Click);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.ForeColor = System.Drawing.Color.Purple;
            this.btnView.Location = new System.Drawing.Point(745, 9);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(54, 24);
            this.btnView.TabIndex = 4;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(3, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(129, 21);
            this.cmbPrintList.TabIndex = 0;
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrint_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(913, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbEnvelopeType
            // 
            this.cmbEnvelopeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnvelopeType.FormattingEnabled = true;
            this.cmbEnvelopeType.Location = new System.Drawing.Point(234, 3);
            this.cmbEnvelopeType.Name = "cmbEnvelopeType";
            this.cmbEnvelopeType.Size = new System.Drawing.Size(129, 21);
            this.cmbEnvelopeType.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(852, 9);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(61, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(135, 9);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 24);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(799, 9);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(54, 24);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(52, 685);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(95, 35);
            this.btnPrintNew.TabIndex = 1;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Visible = false;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnEnvelope
            // 
            this.btnEnvelope.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnvelope.ForeColor = System.Drawing.Color.Purple;
            this.btnEnvelope.Location = new System.Drawing.Point(150, 685);
            this.btnEnvelope.Name = "btnEnvelope";
            this.btnEnvelope.Size = new System.Drawing.Size(95, 35);
            this.btnEnvelope.TabIndex = 2;
            this.btnEnvelope.Text = "&Envelope";
            this.btnEnvelope.UseVisualStyleBackColor = true;
            this.btnEnvelope.Visible = false;
            this.btnEnvelope.Click += new System.EventHandler(this.btnEnvelope_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 14);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 44;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "SUPPLIER LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 31;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkAgentName);
            this.gbWork1.Controls.Add(this.chkOpening);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(5, 76);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 481);
            this.gbWork1.TabIndex = 182;
            this.gbWork1.TabStop = false;
            // 
            // chkAgentName
            // 
            this.chkAgentName.AutoSize = true;
            this.chkAgentName.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkAgentName.Location = new System.Drawing.Point(213, 15);
            this.chkAgentName.Name = "chkAgentName";
            this.chkAgentName.Size = new System.Drawing.Size(132, 21);
            this.chkAgentName.TabIndex = 23;
            this.chkAgentName.Text = "Show AgentName";
            this.chkAgentName.UseVisualStyleBackColor = true;
            this.chkAgentName.CheckedChanged += new System.EventHandler(this.chkAgentName_CheckedChanged);
            // 
            // chkOpening
            // 
            this.chkOpening.AutoSize = true;
            this.chkOpening.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkOpening.Location = new System.Drawing.Point(110, 13);
            this.chkOpening.Name = "chkOpening";
            this.chkOpening.Size = new System.Drawing.Size(97, 21);
            this.chkOpening.TabIndex = 18;
            this.chkOpening.Text = "Opening > 0";
            this.chkOpening.UseVisualStyleBackColor = true;
            this.chkOpening.CheckedChanged += new System.EventHandler(this.chkOpening_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 37);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(992, 438);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 14;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 12;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.lblBrand);
            this.groupBox1.Controls.Add(this.txtBrandName);
            this.groupBox1.Controls.Add(this.txtcommPer);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cmbCommtype);
            this.groupBox1.Controls.Add(this.cmbYesNo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.label52);
            this.groupBox1.Controls.Add(this.alstState);
            this.groupBox1.Controls.Add(this.cmbBlackList);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtCategory);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtFilterBy);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbUnderGrp);
            this.groupBox1.Location = new System.Drawing.Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 67);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // cmbYesNo
            // 
            this.cmbYesNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYesNo.FormattingEnabled = true;
            this.cmbYesNo.Location = new System.Drawing.Point(357, 40);
            this.cmbYesNo.Name = "cmbYesNo";
            this.cmbYesNo.Size = new System.Drawing.Size(134, 23);
            this.cmbYesNo.TabIndex = 14;
            this.cmbYesNo.SelectedIndexChanged += new System.EventHandler(this.cmbYesNo_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(314, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "Party";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(498, 19);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(43, 17);
            this.label66.TabIndex = 15;
            this.label66.Text = "State:";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(669, 40);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 17);
            this.label52.TabIndex = 17;
            this.label52.Text = "Category:";
            // 
            // alstState
            // 
            this.alstState.Location = new System.Drawing.Point(543, 14);
            this.alstState.Name = "alstState";
            this.alstState.SelId = 0;
            this.alstState.SelText = "";
            this.alstState.Size = new System.Drawing.Size(120, 23);
            this.alstState.TabIndex = 16;
            this.alstState.SelIndexChanged += new TeldeRia.TeldeRia.SelItemListHandler(this.alstState_SelIndexChanged);
            this.alstState.ShowList += new TeldeRia.TeldeRia.ShowListHandler(this.alstState_ShowList);
            // 
            // cmbBlackList
            // 
            this.cmbBlackList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlackList.FormattingEnabled = true;
            this.cmbBlackList.Location = new System.Drawing.Point(209, 41);
            this.cmbBlackList.Name = "cmbBlackList";
            this.cmbBlackList.Size = new System.Drawing.Size(101, 23);
            this.cmbBlackList.TabIndex = 12;
            this.cmbBlackList.SelectedIndexChanged += new System.EventHandler(this.cmbBlackList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(156, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 17);
            this.label7.TabIndex = 2;
            this.label7.Text = "&0 Name";
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(735, 38);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Size = new System.Drawing.Size(142, 24);
            this.txtCategory.TabIndex = 18;
            this.txtCategory.TextChanged += new System.EventHandler(this.txtCategory_TextChanged);
            this.txtCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(795, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 17);
            this.label9.TabIndex = 10;
            this.label9.Text = "To";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // txtFilterBy
            // 
            this.txtFilterBy.Location = new System.Drawing.Point(209, 15);
            this.txtFilterBy.Name = "txtFilterBy";
            this.txtFilterBy.Size = new System.Drawing.Size(101, 24);
            this.txtFilterBy.TabIndex = 3;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(929, 37);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(41, 25);
            this.btnFilter.TabIndex = 19;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(821, 12);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(56, 24);
            this.txtAmountTo.TabIndex = 11;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.TextChanged += new System.EventHandler(this.txtAmountTo_TextChanged);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(735, 12);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(56, 24);
            this.txtAmountFrom.TabIndex = 9;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.TextChanged += new System.EventHandler(this.txtAmountFrom_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(314, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "&3City";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(678, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 17);
            this.label8.TabIndex = 8;
            this.label8.Text = "&4 From:";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(357, 15);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(134, 24);
            this.txtCity.TabIndex = 7;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "&0Group";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // cmbUnderGrp
            // 
            this.cmbUnderGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.FormattingEnabled = true;
            this.cmbUnderGrp.Location = new System.Drawing.Point(57, 15);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(99, 23);
            this.cmbUnderGrp.TabIndex = 1;
            this.cmbUnderGrp.SelectedIndexChanged += new System.EventHandler(this.cmbUnderGrp_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 170;
            this.label6.Text = "Comm Category:";
            // 
            // cmbCommtype
            // 
            this.cmbCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommtype.FormattingEnabled = true;
            this.cmbCommtype.Location = new System.Drawing.Point(111, 41);
            this.cmbCommtype.Name = "cmbCommtype";
            this.cmbCommtype.Size = new System.Drawing.Size(96, 23);
            this.cmbCommtype.TabIndex = 169;
            this.cmbCommtype.SelectedIndexChanged += new System.EventHandler(this.cmbCommtype_SelectedIndexChanged);
            // 
            // lblBrand
            // 
            this.lblBrand.AutoSize = true;
            this.lblBrand.Location = new System.Drawing.Point(493, 42);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(48, 17);
            this.lblBrand.TabIndex = 172;
            this.lblBrand.Text = "Brand:";
            // 
            // txtBrandName
            // 
            this.txtBrandName.Location = new System.Drawing.Point(543, 39);
            this.txtBrandName.Name = "txtBrandName";
            this.txtBrandName.Size = new System.Drawing.Size(120, 24);
            this.txtBrandName.TabIndex = 171;
            this.txtBrandName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBrandName_KeyDown);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(880, 14);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(49, 17);
            this.label42.TabIndex = 174;
            this.label42.Text = "Comm:";
            // 
            // txtcommPer
            // 
            this.txtcommPer.Location = new System.Drawing.Point(929, 12);
            this.txtcommPer.Name = "txtcommPer";
            this.txtcommPer.Size = new System.Drawing.Size(67, 24);
            this.txtcommPer.TabIndex = 173;
            this.txtcommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommPer_KeyPress);
            // 
            // frmSupplierWELNEFENList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSupplierWELNEFENList";
            this.Text = "frmSupplierWELNEFENList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSupplierWELNEFENList_Load);
            this.Activated += new System.EventHandler(this.frmSupplierWELNEFENList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSupplierWELNEFENList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSupplierWELNEFENList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnEnvelope;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Button btnPhoneBook;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbEnvelopeType;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbUnderGrp;
        private System.Windows.Forms.Button btnPendingBills;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFilterBy;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.ComboBox cmbBlackList;
        private System.Windows.Forms.CheckBox chkOpening;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.CheckBox chkAgentName;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label label66;
        private TeldeRia.TeldeRia alstState;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbYesNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbCommtype;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.TextBox txtBrandName;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtcommPer;
    }
}
