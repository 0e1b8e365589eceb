namespace ABM_6.Forms.InquiryNew
{
    partial class frmInquiryNew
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInquiryNew));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbOpen = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtBackupLoc = new System.Windows.Forms.TextBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMobNo4 = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.btnUpdateContact = new System.Windows.Forms.Button();
            this.cmbEngg = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtComNo = new System.Windows.Forms.TextBox();
            this.txtdbpath = new System.Windows.Forms.TextBox();
            this.txtversion = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbcmoType = new System.Windows.Forms.ComboBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.cmbCmpCateGory = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCompLainNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chK2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.txtArea = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtctPerson2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtctPerson3 = new System.Windows.Forms.TextBox();
            this.txtctPerson1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMobNo2 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtMobNo1 = new System.Windows.Forms.TextBox();
            this.txtMobNo3 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtChannel = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.pbOpen);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.txtBackupLoc);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbOpen
            // 
            this.pbOpen.BackColor = System.Drawing.Color.Transparent;
            this.pbOpen.BackgroundImage = global::ABM_6.Properties.Resources.folder;
            this.pbOpen.InitialImage = global::ABM_6.Properties.Resources.folder;
            resources.ApplyResources(this.pbOpen, "pbOpen");
            this.pbOpen.Name = "pbOpen";
            this.pbOpen.TabStop = false;
            this.pbOpen.Tag = "19";
            this.pbOpen.Click += new System.EventHandler(this.pbOpen_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.txtBackupLoc, "txtBackupLoc");
            this.txtBackupLoc.Name = "txtBackupLoc";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Name = "lblHeader";
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtChannel);
            this.gbWork.Controls.Add(this.label16);
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.label17);
            this.gbWork.Controls.Add(this.cmbGroup);
            this.gbWork.Controls.Add(this.label13);
            this.gbWork.Controls.Add(this.chk4);
            this.gbWork.Controls.Add(this.label18);
            this.gbWork.Controls.Add(this.txtMobNo4);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.btnUpdateContact);
            this.gbWork.Controls.Add(this.cmbEngg);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.txtComNo);
            this.gbWork.Controls.Add(this.txtdbpath);
            this.gbWork.Controls.Add(this.txtversion);
            this.gbWork.Controls.Add(this.label14);
            this.gbWork.Controls.Add(this.label15);
            this.gbWork.Controls.Add(this.cmbcmoType);
            this.gbWork.Controls.Add(this.txtDesc);
            this.gbWork.Controls.Add(this.txtCode);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.cmbCmpCateGory);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.txtCompLainNo);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.label7);
            this.gbWork.Controls.Add(this.txtprifix);
            this.gbWork.Controls.Add(this.txtNo);
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.gbWork, "gbWork");
            this.gbWork.Name = "gbWork";
            this.gbWork.TabStop = false;
            // 
            // alstItem
            // 
            resources.ApplyResources(this.alstItem, "alstItem");
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGroup, "cmbGroup");
            this.cmbGroup.Name = "cmbGroup";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // chk4
            // 
            resources.ApplyResources(this.chk4, "chk4");
            this.chk4.Name = "chk4";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtMobNo4
            // 
            resources.ApplyResources(this.txtMobNo4, "txtMobNo4");
            this.txtMobNo4.Name = "txtMobNo4";
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // btnUpdateContact
            // 
            resources.ApplyResources(this.btnUpdateContact, "btnUpdateContact");
            this.btnUpdateContact.Name = "btnUpdateContact";
            this.btnUpdateContact.UseVisualStyleBackColor = true;
            this.btnUpdateContact.Click += new System.EventHandler(this.btnUpdateContact_click);
            // 
            // cmbEngg
            // 
            this.cmbEngg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEngg.FormattingEnabled = true;
            resources.ApplyResources(this.cmbEngg, "cmbEngg");
            this.cmbEngg.Name = "cmbEngg";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbPriority);
            this.groupBox1.Controls.Add(this.cmbStatus);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbPriority
            // 
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPriority, "cmbPriority");
            this.cmbPriority.Name = "cmbPriority";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStatus, "cmbStatus");
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtComNo
            // 
            resources.ApplyResources(this.txtComNo, "txtComNo");
            this.txtComNo.Name = "txtComNo";
            this.txtComNo.TextChanged += new System.EventHandler(this.txtComNo_TextChanged);
            // 
            // txtdbpath
            // 
            resources.ApplyResources(this.txtdbpath, "txtdbpath");
            this.txtdbpath.Name = "txtdbpath";
            // 
            // txtversion
            // 
            resources.ApplyResources(this.txtversion, "txtversion");
            this.txtversion.Name = "txtversion";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cmbcmoType
            // 
            this.cmbcmoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcmoType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbcmoType, "cmbcmoType");
            this.cmbcmoType.Name = "cmbcmoType";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            // 
            // txtCode
            // 
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.Name = "txtCode";
            // 
            // txtRemarks
            // 
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            // 
            // cmbCmpCateGory
            // 
            this.cmbCmpCateGory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCmpCateGory.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCmpCateGory, "cmbCmpCateGory");
            this.cmbCmpCateGory.Name = "cmbCmpCateGory";
            this.cmbCmpCateGory.SelectedIndexChanged += new System.EventHandler(this.cmbCmpCateGory_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtCompLainNo
            // 
            resources.ApplyResources(this.txtCompLainNo, "txtCompLainNo");
            this.txtCompLainNo.Name = "txtCompLainNo";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtprifix
            // 
            resources.ApplyResources(this.txtprifix, "txtprifix");
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.ReadOnly = true;
            this.txtprifix.TextChanged += new System.EventHandler(this.txtprifix_TextChanged);
            // 
            // txtNo
            // 
            resources.ApplyResources(this.txtNo, "txtNo");
            this.txtNo.Name = "txtNo";
            this.txtNo.TextChanged += new System.EventHandler(this.txtNo_TextChanged);
            this.txtNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNo_KeyPress);
            // 
            // alstCustomer
            // 
            resources.ApplyResources(this.alstCustomer, "alstCustomer");
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk3);
            this.groupBox2.Controls.Add(this.chK2);
            this.groupBox2.Controls.Add(this.chk1);
            this.groupBox2.Controls.Add(this.txtArea);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtFax);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.txtctPerson2);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtctPerson3);
            this.groupBox2.Controls.Add(this.txtctPerson1);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtMobNo2);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.txtMobNo1);
            this.groupBox2.Controls.Add(this.txtMobNo3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chk3
            // 
            resources.ApplyResources(this.chk3, "chk3");
            this.chk3.Name = "chk3";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chK2
            // 
            resources.ApplyResources(this.chK2, "chK2");
            this.chK2.Name = "chK2";
            this.chK2.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            resources.ApplyResources(this.chk1, "chk1");
            this.chk1.Name = "chk1";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // txtArea
            // 
            resources.ApplyResources(this.txtArea, "txtArea");
            this.txtArea.Name = "txtArea";
            this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtFax
            // 
            resources.ApplyResources(this.txtFax, "txtFax");
            this.txtFax.Name = "txtFax";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // txtctPerson2
            // 
            resources.ApplyResources(this.txtctPerson2, "txtctPerson2");
            this.txtctPerson2.Name = "txtctPerson2";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // txtctPerson3
            // 
            resources.ApplyResources(this.txtctPerson3, "txtctPerson3");
            this.txtctPerson3.Name = "txtctPerson3";
            // 
            // txtctPerson1
            // 
            resources.ApplyResources(this.txtctPerson1, "txtctPerson1");
            this.txtctPerson1.Name = "txtctPerson1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtMobNo2
            // 
            resources.ApplyResources(this.txtMobNo2, "txtMobNo2");
            this.txtMobNo2.Name = "txtMobNo2";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtMobNo1
            // 
            resources.ApplyResources(this.txtMobNo1, "txtMobNo1");
            this.txtMobNo1.Name = "txtMobNo1";
            // 
            // txtMobNo3
            // 
            resources.ApplyResources(this.txtMobNo3, "txtMobNo3");
            this.txtMobNo3.Name = "txtMobNo3";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // txtChannel
            // 
            resources.ApplyResources(this.txtChannel, "txtChannel");
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChannel_KeyDown);
            // 
            // frmInquiryNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmInquiryNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmInquiryNew_Load);
            this.Activated += new System.EventHandler(this.frmInquiryNew_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInquiryNew_FormClosing);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpen)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCompLainNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMobNo1;
        private System.Windows.Forms.TextBox txtctPerson1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.ComboBox cmbCmpCateGory;
        private System.Windows.Forms.ComboBox cmbcmoType;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.ComboBox cmbEngg;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.TextBox txtdbpath;
        private System.Windows.Forms.TextBox txtversion;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox2;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtMobNo3;
        private System.Windows.Forms.TextBox txtMobNo2;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.PictureBox pbOpen;
        private System.Windows.Forms.TextBox txtBackupLoc;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.TextBox txtctPerson2;
        private System.Windows.Forms.TextBox txtctPerson3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnUpdateContact;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtComNo;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtArea;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chK2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtMobNo4;
        private System.Windows.Forms.CheckBox chk4;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtChannel;
    }
}
