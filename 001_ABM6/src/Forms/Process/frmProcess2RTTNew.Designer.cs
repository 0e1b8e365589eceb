namespace ABM_6.Forms.Process
{
    partial class frmProcess2RTTNew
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.txtRecord = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRcvdMtrs = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtprifix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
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
            this.pnlFooter.Controls.Add(this.txtRecord);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // txtRecord
            // 
            this.txtRecord.Enabled = false;
            this.txtRecord.Location = new System.Drawing.Point(659, 12);
            this.txtRecord.Name = "txtRecord";
            this.txtRecord.Size = new System.Drawing.Size(71, 20);
            this.txtRecord.TabIndex = 193;
            this.txtRecord.Visible = false;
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
            this.lblHeader.Text = "ADD JOB IN ";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.gbWork.Controls.Add(this.alstItem);
            this.gbWork.Controls.Add(this.label27);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.txtRcvdMtrs);
            this.gbWork.Controls.Add(this.txtSuffix);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.txtMtrs);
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(712, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 17);
            this.label4.TabIndex = 194;
            this.label4.Text = "Print Mtrs";
            // 
            // txtRcvdMtrs
            // 
            this.txtRcvdMtrs.Enabled = false;
            this.txtRcvdMtrs.Location = new System.Drawing.Point(819, 45);
            this.txtRcvdMtrs.Name = "txtRcvdMtrs";
            this.txtRcvdMtrs.Size = new System.Drawing.Size(152, 24);
            this.txtRcvdMtrs.TabIndex = 193;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Enabled = false;
            this.txtSuffix.Location = new System.Drawing.Point(508, 16);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(32, 24);
            this.txtSuffix.TabIndex = 192;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(712, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 17);
            this.label3.TabIndex = 191;
            this.label3.Text = "Total Issue Mtrs";
            // 
            // txtMtrs
            // 
            this.txtMtrs.Enabled = false;
            this.txtMtrs.Location = new System.Drawing.Point(819, 75);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Size = new System.Drawing.Size(152, 24);
            this.txtMtrs.TabIndex = 8;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(5, 130);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(992, 423);
            this.gbWork1.TabIndex = 10;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 14);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(980, 402);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // txtprifix
            // 
            this.txtprifix.Location = new System.Drawing.Point(405, 16);
            this.txtprifix.Name = "txtprifix";
            this.txtprifix.Size = new System.Drawing.Size(32, 24);
            this.txtprifix.TabIndex = 2;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(354, 16);
            this.txtInvNo.MaxLength = 5;
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(51, 24);
            this.txtInvNo.TabIndex = 1;
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label22.ForeColor = System.Drawing.Color.Purple;
            this.label22.Location = new System.Drawing.Point(295, 19);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(50, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "JobNo:";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Enabled = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(437, 16);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(71, 24);
            this.txtInvoiceNo.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Purple;
            this.label20.Location = new System.Drawing.Point(539, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 17);
            this.label20.TabIndex = 4;
            this.label20.Text = "Date:";
            // 
            // dtpEntryDate
            // 
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Location = new System.Drawing.Point(585, 16);
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Size = new System.Drawing.Size(121, 24);
            this.dtpEntryDate.TabIndex = 5;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Enabled = false;
            this.txtLrNo.Location = new System.Drawing.Point(354, 105);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(352, 24);
            this.txtLrNo.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(294, 108);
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
            this.label1.Location = new System.Drawing.Point(218, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 17);
            this.label1.TabIndex = 156;
            this.label1.Text = "Customer Party (F2):";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label27.ForeColor = System.Drawing.Color.Purple;
            this.label27.Location = new System.Drawing.Point(290, 78);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(55, 17);
            this.label27.TabIndex = 6;
            this.label27.Text = "Quality:";
            // 
            // alstTrasport
            // 
            this.alstTrasport.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstTrasport.Location = new System.Drawing.Point(659, 17);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.SelId = 0;
            this.alstTrasport.SelText = "";
            this.alstTrasport.SelText2 = "";
            this.alstTrasport.ShowDefault = false;
            this.alstTrasport.Size = new System.Drawing.Size(299, 24);
            this.alstTrasport.TabIndex = 21;
            this.alstTrasport.Visible = false;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(354, 75);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelStrIds = "";
            this.alstItem.SelStrNames = "";
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(352, 24);
            this.alstItem.TabIndex = 7;
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(354, 47);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(352, 26);
            this.alstCustParty.TabIndex = 6;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // frmProcess2RTTNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmProcess2RTTNew";
            this.Text = "frmProcess2RTTNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess2RTTNew_Load);
            this.Activated += new System.EventHandler(this.frmProcess2RTTNew_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess2RTTNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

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
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtRecord;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRcvdMtrs;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label27;
    }
}
