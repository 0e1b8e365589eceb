namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceLumpDiscList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGInvoiceLumpDiscList));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.lblTransportName = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblPrintList = new System.Windows.Forms.Label();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            // 
            // cmbInvoiceType
            // 
            resources.ApplyResources(this.cmbInvoiceType, "cmbInvoiceType");
            this.cmbInvoiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbInvoiceType.FormattingEnabled = true;
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            // 
            // lblTransportName
            // 
            resources.ApplyResources(this.lblTransportName, "lblTransportName");
            this.lblTransportName.Name = "lblTransportName";
            // 
            // txtTransport
            // 
            resources.ApplyResources(this.txtTransport, "txtTransport");
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            // 
            // lblDays
            // 
            resources.ApplyResources(this.lblDays, "lblDays");
            this.lblDays.Name = "lblDays";
            // 
            // txtPaymentDays
            // 
            resources.ApplyResources(this.txtPaymentDays, "txtPaymentDays");
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.TextChanged += new System.EventHandler(this.txtPaymentDays_TextChanged);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Image = global::ABM_6.Properties.Resources.print;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblPrintList
            // 
            resources.ApplyResources(this.lblPrintList, "lblPrintList");
            this.lblPrintList.Name = "lblPrintList";
            // 
            // cmbPrintList
            // 
            resources.ApplyResources(this.cmbPrintList, "cmbPrintList");
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Items.AddRange(new object[] {
            resources.GetString("cmbPrintList.Items"),
            resources.GetString("cmbPrintList.Items1"),
            resources.GetString("cmbPrintList.Items2"),
            resources.GetString("cmbPrintList.Items3"),
            resources.GetString("cmbPrintList.Items4"),
            resources.GetString("cmbPrintList.Items5"),
            resources.GetString("cmbPrintList.Items6"),
            resources.GetString("cmbPrintList.Items7"),
            resources.GetString("cmbPrintList.Items8"),
            resources.GetString("cmbPrintList.Items9"),
            resources.GetString("cmbPrintList.Items10"),
            resources.GetString("cmbPrintList.Items11"),
            resources.GetString("cmbPrintList.Items12"),
            resources.GetString("cmbPrintList.Items13"),
            resources.GetString("cmbPrintList.Items14"),
            resources.GetString("cmbPrintList.Items15"),
            resources.GetString("cmbPrintList.Items16")});
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            // 
            // cmbCashCredit
            // 
            resources.ApplyResources(this.cmbCashCredit, "cmbCashCredit");
            this.cmbCashCredit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            // 
            // frmGInvoiceLumpDiscList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.cmbPrintList);
            this.Controls.Add(this.lblPrintList);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtPaymentDays);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.lblTransportName);
            this.Controls.Add(this.cmbInvoiceType);
            this.Controls.Add(this.dataGridView1);
            this.DoubleBuffered = true;
            this.Name = "frmGInvoiceLumpDiscList";
            this.TransparencyKey = System.Drawing.Color.DarkRed;
            this.Deactivate += new System.EventHandler(this.frmGInvoiceLumpDiscList_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGInvoiceLumpDiscList_FormClosed);
            this.Load += new System.EventHandler(this.frmGInvoiceLumpDiscList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.Label lblTransportName;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblPrintList;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbCashCredit;
    }
}
