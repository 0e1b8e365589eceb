namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceZENVATECList
    {
        // The controls and values its pieces use, declared as in the built GST lists.
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.ComboBox CmbUser;
        public long GvId;
        private string LogMessage;
        public string Originaldup;
        public string[] ReportNameInvoice;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkWhatsapp;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbRcvdForm;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.GroupBox gbWork;
        public string[] itemType;
        public string strEDate;
        public string strSDate;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.TextBox txtSerch;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstMajor;
        private ObbeNix.ObbeNixGrid alstSaleMan;
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.CheckBox chkFency;
        private System.Windows.Forms.CheckBox chkHideAddress;
        private System.Windows.Forms.CheckBox chkLogo;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.ComboBox cmbGSTApproved;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.ComboBox cmbSubUnderGroup;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TextBox txtCourierNo;
        private System.Windows.Forms.TextBox txtOrderNo;
        // Buttons whose Click handlers its pieces hold.
        private System.Windows.Forms.Button btnCopyBill;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnGSTApproved;
        private System.Windows.Forms.Button btnManualClear;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnRcvdForm;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.Button btnsalesRegister;
    }
}
