namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The controls that InitializeComponent (frmSalesReturnZENVATECNew.Layout.cs) creates, declared
    /// as the twin frmInvoiceZENVATECNew declares its own.
    /// </summary>
    public partial class frmSalesReturnZENVATECNew
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.TextBox txtSalesManPer;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbSCommtype;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtTransportDetail;
        private System.Windows.Forms.Label label41;
        private ObbeNix.ObbeNixGrid alstTransport;
        private ObbeNix.ObbeNixGrid alstSalesMan;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.TextBox txtmtrs;
        private System.Windows.Forms.TextBox txtColorId;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtPcs;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label43;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label21;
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
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkHideAddress;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.GroupBox gbMain;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
    }
}
