namespace ABM_6.Reports.MISAccount
{
    partial class frmMISBankCashRegister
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
            this.btnPrint = new System.Windows.Forms.Button();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.rdPurchase = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.rdInvoice = new System.Windows.Forms.RadioButton();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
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
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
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
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 12;
            this.gbWork.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.amPeriod);
            this.groupBox4.Controls.Add(this.rdPurchase);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.rdInvoice);
            this.groupBox4.Controls.Add(this.alstCustParty);
            this.groupBox4.Location = new System.Drawing.Point(19, 57);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(837, 449);
            this.groupBox4.TabIndex = 192;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Filter By";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(255, 162);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 6;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // rdPurchase
            // 
            this.rdPurchase.AutoSize = true;
            this.rdPurchase.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdPurchase.Location = new System.Drawing.Point(434, 135);
            this.rdPurchase.Name = "rdPurchase";
            this.rdPurchase.Size = new System.Drawing.Size(105, 21);
            this.rdPurchase.TabIndex = 3;
            this.rdPurchase.Text = "Cash Register";
            this.rdPurchase.UseVisualStyleBackColor = true;
            this.rdPurchase.CheckedChanged += new System.EventHandler(this.rdPurchase_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(245, 197);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(57, 17);
            this.label18.TabIndex = 2;
            this.label18.Text = "Account";
            // 
            // rdInvoice
            // 
            this.rdInvoice.AutoSize = true;
            this.rdInvoice.Checked = true;
            this.rdInvoice.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdInvoice.Location = new System.Drawing.Point(321, 135);
            this.rdInvoice.Name = "rdInvoice";
            this.rdInvoice.Size = new System.Drawing.Size(107, 21);
            this.rdInvoice.TabIndex = 0;
            this.rdInvoice.TabStop = true;
            this.rdInvoice.Text = "Bank Register";
            this.rdInvoice.UseVisualStyleBackColor = true;
            this.rdInvoice.CheckedChanged += new System.EventHandler(this.rdInvoice_CheckedChanged);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Location = new System.Drawing.Point(308, 194);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.Size = new System.Drawing.Size(319, 22);
            this.alstCustParty.TabIndex = 7;
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustParty_ShowList);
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
            // frmMISBankCashRegister
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmMISBankCashRegister";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMISBankCashRegister_Load);
            this.Activated += new System.EventHandler(this.frmMISBankCashRegister_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMISBankCashRegister_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.RadioButton rdPurchase;
        private System.Windows.Forms.RadioButton rdInvoice;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
