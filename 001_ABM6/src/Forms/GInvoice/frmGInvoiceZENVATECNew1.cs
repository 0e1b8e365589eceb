/*
 * Holds the working state and the control references for a Windows Forms window built around
 * invoice, order and receipt data, with controls for customer, agent, salesman, transport, GST,
 * TCS and discount details. When an instance is created, the field initializers run in declaration
 * order before the constructor body. They create an invoice object, an order object, order and
 * receipt data-layer objects bound to Program.MyCmp2 and Program.oGlobal, a pending-order form and
 * empty transaction lists. The constructor then calls InitializeComponent. Public fields such as
 * GvId, SelectedOrderId, EditCustId, SaveFlag and Flag are writable by the caller after
 * construction, while the private row, cell and grid-change fields hold editing state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Reference.Defination;
using ABM6_Utilites;
using ObbeNix;
using TeldeRia;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        public string[] itemType;
        public string[] ReportNameInvoice;
        public long GvId;
        private string LogMessage;
        /// <summary>
        /// Each form instance starts with a fresh invoice and order object, so values from one
        /// invoice window never carry into another through these references.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// This initializer reads Program.MyCmp2 and Program.oGlobal while the form is being
        /// constructed, before InitializeComponent runs. Both must already be set up when the form
        /// is created, and any exception thrown here aborts construction of the whole form.
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        public long OldSelectedOrderId = 0;
        public long EdityOrderId = 0;
        public long EditCustId = 0;
        public string EditCustName = "";
        /// <summary>
        /// Order-side transactions are kept apart from the InvoiceTransaction list further down.
        /// Both lists start empty rather than null, so code can add to them or count them without a
        /// null check.
        /// </summary>
        List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();
        /// <summary>
        /// The pending-order form is created eagerly with every invoice form, whether or not an
        /// order is ever picked.
        /// </summary>
        Order.frmPendingOrderZENVATEC frm = new Order.frmPendingOrderZENVATEC();
        /// <summary>
        /// This private counter starts at 0 for each instance.
        /// </summary>
        private int ordersrNo = 0;
        public string stringKeyValue = "";
        public List<InvoiceTransaction> lsttransaction = new List<InvoiceTransaction>();
        /// <summary>
        /// Bound to the same Program.MyCmp2 and Program.oGlobal values as ObjOrderDL, so the order
        /// and receipt data layers share that context.
        /// </summary>
        ReceiptDL ObjReceiptDL = new ReceiptDL(Program.MyCmp2, Program.oGlobal);
        private bool Resetrow = false;
        public string Flag = "N";
        /// <summary>
        /// IntRow, currentrow and currentcell start at -1. That is outside the 0-based row and cell
        /// index range of a DataGridView, so these fields cannot be mistaken for a real position
        /// before one has been recorded.
        /// </summary>
        public int IntRow = -1;
        private int currentrow = -1;
        private int currentcell = -1;
        /// <summary>
        /// This flag starts false for each new form.
        /// </summary>
        private bool blnGridChanged = false;
        public bool frmflag = false;
        /// <summary>
        /// SaveFlag starts as "New" and Flag starts as "N". Both are public strings, so a caller
        /// can overwrite them after construction.
        /// </summary>
        public string SaveFlag = "New";
        private double Discount = 0;
        /// <summary>
        /// The rate is copied from Program.oGlobal.TcsPer once, at construction. Because double is
        /// a value type, later changes to the global setting do not reach a form that is already
        /// open.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;
        public bool blnsizeflag = false;
        /// <summary>
        /// The check-box column is created once per form instance. It is only a column object until
        /// it is added to a grid.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// This is the standard designer container for components, and it starts as null. None of
        /// the control fields below has an initializer, so each one stays null until something
        /// assigns it, and none may be read before InitializeComponent has run.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtCity;
        private GroupBox gbWork;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtDeliveryAt;
        private CheckBox chkPrintPreview;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbCashCredit;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private Label label11;
        private TextBox txtBaleNo;
        private Label label20;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label17;
        private Label label18;
        private TextBox txtNoOfBales;
        private Label label19;
        private ObbeNixGrid alstHaste;
        private Label label23;
        private ObbeNixGrid alstAgent;
        private Button btnOrder;
        private GroupBox groupBox2;
        private TextBox txtColorId;
        private Label label12;
        private DataGridView dataGridView1;
        private TextBox txtBarCode;
        private Button btnAdd;
        private TextBox txtColor;
        private Label label15;
        private Label label14;
        private Label label16;
        private WeldanoItemListGrid alstItem;
        private ComboBox cmbGroup;
        private TextBox txtRate;
        private Label label22;
        private TextBox txtPcs;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private ObbeNixGrid alstSalesMan;
        private Label label26;
        private TextBox txtSalesManPer;
        private ComboBox cmbSCommtype;
        private Label label30;
        private TextBox txtmtrs;
        private ComboBox cmbPCSMtrs;
        private Label label28;
        private ObbeNixGrid alstTransport;
        private CheckBox chkHideAddress;
        private TextBox txtDiscDays;
        private Label label33;
        private Label label34;
        private Label label29;
        private Label label35;
        private TextBox txtWholesaleDisc;
        private TextBox txtSpecialDisc;
        private Label label36;
        private TextBox txtpymtterms;
        private Label label37;
        private TextBox txtAdvanceAmt;
        private Label label38;
        private TextBox txtReferenceAmt;
        private CheckBox chkAdvance;
        private Panel panel1;
        private Label label40;
        private Label label39;
        private TextBox txtAdjustedAmt;
        private TextBox txtAdvanceOrderAmt;
        private Label label41;
        private TextBox txtTransportDetail;
        private CheckBox chkCurrentOrderItem;
        private TextBox txtItemName;
        private DateTimePicker dtpCourierDocDate;
        private TextBox txtCourierDocNo;
        private Label label7;
        private ObbeNixGrid alstMajor;
        private Label label6;
        private TextBox txtSuffix1;
        private TextBox txtTotalGST;
        private TextBox txtNetAmt;
        private Label label24;
        private Label label42;
        private TextBox txtigstAmt;
        private Label label44;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label47;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label48;
        private TextBox txtDiscper;
        private Label label49;
        private ObbeNixHSN alstHSNCode;
        private Label label50;
        private Label label51;
        private TextBox txtTotal1;
        private TextBox txtGStateCode;
        private Label label52;
        private TextBox txtRD;
        private TextBox txtRate1;
        private Label label53;
        private Label label54;
        private ComboBox cmbRegisterd;
        private Label label55;
        private ObbeNixGrid alseMainSalesMan;
        private Label label56;
        private ObbeNixGrid alstMainAgent;
        private Label label57;
        private Label label59;
        private TextBox txtSalesManMPer;
        private Label label58;
        private TextBox txtAgentMCommPer;
        private CheckBox chkFency;
        private CheckBox chkLogo;
        private CheckBox chkIsIGST;
        private TextBox txtDistanceMaster;
        private Label label21;
        private Label label25;
        private TextBox txtSrNoBarcode;
        private Label label31;
        private TextBox txtsize;
        private TextBox txtStrInvNo;
        private Label lblCustomerTurnover;
        private Label label32;
        private ComboBox cmbtcs;
        private Label label60;
        private ComboBox cmbratelist;
        private TeldeRia.TeldeRia alstbarcode;

        /// <summary>
        /// The constructor takes no arguments. Anything specific to one invoice, such as GvId or
        /// SelectedOrderId, has to be put into the public fields after the form is created.
        /// </summary>
        public frmGInvoiceZENVATECNew1()
        {
            // This runs after all the field initializers above. The data-layer objects and lists
            // therefore already exist when the controls are built.
            InitializeComponent();
        }
    }
}
