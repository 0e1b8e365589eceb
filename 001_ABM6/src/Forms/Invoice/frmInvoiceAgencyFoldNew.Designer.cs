using System.Windows.Forms;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew : Form
    {
        string LogMessage;
        public int ItemTranId;
        public int Introw;
        public long GvId;
        public long ItemId;
        public long GroupId;
        public int Cid;
        public int GrpId;
        public long GvEditId;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;
        private System.ComponentModel.IContainer components = null;
        private TextBox txtQty;
        private Label label15;
        private Label label12;
        private TextBox txtRate;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label lblrate;
        private Label label14;
        private TextBox txtid;
        private GroupBox gbMain;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private TextBox txtRemarks;
        private ObbeNix.ObbeNix alstAgent;
        private Label label11;
        private Label label9;
        private Label label8;
        private Label label1;
        private Label label3;
        private TextBox txtLrNo;
        private Label label7;
        private Label label2;
        private DateTimePicker dtpOrderDate;
        private DateTimePicker dtpChallanDate;
        private Label label5;
        private Label label18;
        private Label label4;
        private TextBox txtChallanNo;
        private Label label10;
        private Label label20;
        private DateTimePicker dtpEntryDate;
        private TextBox txtOrderNo;
        private TextBox txtInvoiceNo;
        private Label label21;
        private DateTimePicker dtpInvoiceDate;
        private Label label22;
        private ComboBox cmbUnit;
        private Label label13;
        private TextBox txtInvNo;
        private TextBox txtCustRefNo;
        private Label label19;
        private TextBox txtNoOfBales;
        private TextBox txtBaleNo;
        private ComboBox cmbTransport;
        private ComboBox cmbStation;
        private Label label26;
        private Button btnTransport;
        private TextBox txtTransport;
        private ObbeNix.ObbeNix alstItem;
        private TextBox txtP;
        private TextBox txtTotal;
        private TextBox txtprifix;
        private Label label28;
        private Label label27;
        private TextBox txtDeliveryAt;
        private TextBox txtfrom;
        private TextBox txtAgentComPer;
        private TextBox txtCommPer;
        private Label label30;
        private Label label29;
        private Label label45;
        private CheckBox chkPrintPreview;
        private TextBox txtpymtdays;
        private Label label31;
        private TextBox txtBale;
        private Label label41;
        private Button btnAdd;
        private Label label32;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private TextBox txtIssues;
        private Label label33;
        private DateTimePicker dtpLrDate;
        private ComboBox cmbComm;
        private Label label16;
        private TextBox txtChartNo;
        private Label label34;
        private TextBox txtSuppGStateCode;
        private TextBox txtCustGStateCode;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private Label label35;
        private Label label36;
        private ComboBox cmbtcs;
        private Label lblCustomerTurnover;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private Label label37;
        private ObbeNix.ObbeNix alstTrasport;
        private TextBox txtFold;
        private Label label17;
        private TextBox txtCut;
        private Label label6;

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
