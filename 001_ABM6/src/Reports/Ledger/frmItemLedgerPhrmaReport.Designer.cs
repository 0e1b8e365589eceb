namespace ABM_6.Reports.Ledger
{
    partial class frmItemLedgerPhrmaReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmItemLedgerPhrmaReport));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.btnfilter = new System.Windows.Forms.Button();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbbatch = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.dtpExpdate = new System.Windows.Forms.DateTimePicker();
            this.txtPrate = new System.Windows.Forms.TextBox();
            this.txtptr = new System.Windows.Forms.TextBox();
            this.txtmrp = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtSrate = new System.Windows.Forms.TextBox();
            this.txtpts = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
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
            this.gbMain.Size = new System.Drawing.Size(1019, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 39;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(260, 7);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(183, 24);
            this.cmbPrintList.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(572, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(446, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 35);
            this.btnPrint.TabIndex = 37;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.chkSelectAll);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 50;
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
            this.lblHeader.Text = "Item Ledger report\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new System.Drawing.Point(696, 29);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(71, 19);
            this.chkSelectAll.TabIndex = 47;
            this.chkSelectAll.Text = "Details";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 39);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1008, 564);
            this.gbWork.TabIndex = 51;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbbatch);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1001, 42);
            this.groupBox1.TabIndex = 141;
            this.groupBox1.TabStop = false;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(606, 14);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(100, 22);
            this.alstItem.TabIndex = 5;
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.AlstAccName_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.AlstAccName_ShowList);
            // 
            // btnfilter
            // 
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(947, 13);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(46, 25);
            this.btnfilter.TabIndex = 10;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(873, 14);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(72, 23);
            this.cmbFilter.TabIndex = 9;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(4, 10);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(715, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "&3 Branch";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(337, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "&1 ItemGroup";
            // 
            // cmbbatch
            // 
            this.cmbbatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbatch.FormattingEnabled = true;
            this.cmbbatch.Location = new System.Drawing.Point(776, 14);
            this.cmbbatch.Name = "cmbbatch";
            this.cmbbatch.Size = new System.Drawing.Size(89, 23);
            this.cmbbatch.TabIndex = 7;
            this.cmbbatch.SelectedIndexChanged += new System.EventHandler(this.cmbbatch_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(522, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&2 Item Name ";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(421, 14);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(95, 23);
            this.cmbGroup.TabIndex = 3;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.label6);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.label31);
            this.gbWork1.Controls.Add(this.label5);
            this.gbWork1.Controls.Add(this.label32);
            this.gbWork1.Controls.Add(this.label30);
            this.gbWork1.Controls.Add(this.dtpExpdate);
            this.gbWork1.Controls.Add(this.txtPrate);
            this.gbWork1.Controls.Add(this.txtptr);
            this.gbWork1.Controls.Add(this.txtmrp);
            this.gbWork1.Controls.Add(this.label33);
            this.gbWork1.Controls.Add(this.txtSrate);
            this.gbWork1.Controls.Add(this.txtpts);
            this.gbWork1.Location = new System.Drawing.Point(5, 48);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(999, 485);
            this.gbWork1.TabIndex = 21;
            this.gbWork1.TabStop = false;
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(955, 12);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 20;
            this.imgSerch.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(596, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 15);
            this.label6.TabIndex = 140;
            this.label6.Text = "P.Rate";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(3, 36);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(979, 443);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 19;
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(193, 13);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(35, 15);
            this.label31.TabIndex = 134;
            this.label31.Text = "MRP";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(489, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 15);
            this.label5.TabIndex = 139;
            this.label5.Text = "S.Rate";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(294, 13);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(30, 15);
            this.label32.TabIndex = 135;
            this.label32.Text = "PTS";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(17, 13);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 15);
            this.label30.TabIndex = 133;
            this.label30.Text = "Exp Date";
            // 
            // dtpExpdate
            // 
            this.dtpExpdate.CustomFormat = "MMMM-yy";
            this.dtpExpdate.Enabled = false;
            this.dtpExpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpExpdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpExpdate.Location = new System.Drawing.Point(77, 9);
            this.dtpExpdate.Name = "dtpExpdate";
            this.dtpExpdate.Size = new System.Drawing.Size(114, 23);
            this.dtpExpdate.TabIndex = 129;
            // 
            // txtPrate
            // 
            this.txtPrate.Enabled = false;
            this.txtPrate.Location = new System.Drawing.Point(640, 10);
            this.txtPrate.Name = "txtPrate";
            this.txtPrate.Size = new System.Drawing.Size(59, 21);
            this.txtPrate.TabIndex = 138;
            this.txtPrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtptr
            // 
            this.txtptr.Enabled = false;
            this.txtptr.Location = new System.Drawing.Point(424, 10);
            this.txtptr.Name = "txtptr";
            this.txtptr.Size = new System.Drawing.Size(59, 21);
            this.txtptr.TabIndex = 132;
            this.txtptr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmrp
            // 
            this.txtmrp.Enabled = false;
            this.txtmrp.Location = new System.Drawing.Point(229, 10);
            this.txtmrp.Name = "txtmrp";
            this.txtmrp.Size = new System.Drawing.Size(59, 21);
            this.txtmrp.TabIndex = 130;
            this.txtmrp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(389, 13);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(31, 15);
            this.label33.TabIndex = 136;
            this.label33.Text = "PTR";
            // 
            // txtSrate
            // 
            this.txtSrate.Enabled = false;
            this.txtSrate.Location = new System.Drawing.Point(534, 10);
            this.txtSrate.Name = "txtSrate";
            this.txtSrate.Size = new System.Drawing.Size(59, 21);
            this.txtSrate.TabIndex = 137;
            this.txtSrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtpts
            // 
            this.txtpts.Enabled = false;
            this.txtpts.Location = new System.Drawing.Point(325, 10);
            this.txtpts.Name = "txtpts";
            this.txtpts.Size = new System.Drawing.Size(58, 21);
            this.txtpts.TabIndex = 131;
            this.txtpts.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmItemLedgerPhrmaReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmItemLedgerPhrmaReport";
            this.Text = "frmItemLedgerPharmaReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmItemLedgerPhrmaReport_Load);
            this.Activated += new System.EventHandler(this.frmItemLedgerPhrmaReport_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmItemLedgerPhrmaReport_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmItemLedgerPhrmaReport_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbbatch;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPrate;
        private System.Windows.Forms.TextBox txtSrate;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpExpdate;
        private System.Windows.Forms.TextBox txtptr;
        private System.Windows.Forms.TextBox txtpts;
        private System.Windows.Forms.TextBox txtmrp;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnfilter;
    }
}
