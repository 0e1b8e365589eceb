// No piece of frmPurchaseReturnVATMtrsNew declares its controls or holds InitializeComponent
// (that is in frmPurchaseReturnVATMtrsNew.Init.Designer.cs): the controls its code uses, with the
// labels and containers of the layout of its twin frmPurchaseReturnZALDANONew, and the fields its
// pieces read, declared as its twin frmPurchaseVATMtrsNew declares them.
namespace ABM_6.Forms.InvoiceP
{
    partial class frmPurchaseReturnVATMtrsNew
    {
        string LogMessage;
        public int IntRow = 0;
        public System.Int64 GvId = 0;
        public System.Int64 ItemId = 0;
        public int GrpId = 0;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private ObbeNix.ObbeNix alstDesign;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRecAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label30;
    }
}
