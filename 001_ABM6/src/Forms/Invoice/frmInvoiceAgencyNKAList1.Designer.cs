namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnView;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbStation;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceagencyList;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnSuppDueList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmbPaidType;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private System.Windows.Forms.Label lblSupParty;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Button btnUpdateComm;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtBaleNoTran;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtDiscPer;
        private FendeVan.FendeVan alstCustomer1;
        private FendeVan.FendeVan alstCustParty1;
        private FendeVan.FendeVan alstSupplierParty1;
        private FendeVan.FendeVan alstSupplier1;
        private System.Windows.Forms.TextBox txtInvCategory;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtctperson1;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button btnCreateRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.TextBox txtRefNo;
        private string LogMessage;
        public long InvoiceId;
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string strSDate;
        public string strEDate;
        public string[] itemType;
        public string[] ReportNameInvoice;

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


    }
}
