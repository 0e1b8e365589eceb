/*
 * Holds the state of a Windows Forms entry form: its controls, its data-layer and definition
 * objects, and the values that track selection and editing. Field initializers run before the
 * constructor body, so every data-layer object here is built from Program.MyCmp2 and
 * Program.oGlobal at the moment the form is instantiated. The constructor then only calls
 * InitializeComponent. Public fields such as GvId, the selected-order values and the edit values
 * let the creating code pass data in after construction and before the form is used.
 */
using System.Data.SqlClient;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using ABM6_Reports.DataLayer;
using System.Collections.Generic;
using ABM_6.Forms;
using Microsoft.Office.Interop.Excel;
using Weldano;
using IxveRix.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESNew : System.Windows.Forms.Form
    {
        #region Declaration
        private string LogMessage;
        /// <summary>
        /// Starts at 0 and is public, so a caller can assign it after construction; the form itself
        /// sets no other value here.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Neither array has an initializer, so both stay null until something assigns them;
        /// indexing or reading Length before that throws NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// None of the control fields has an initializer, so each is null until it is assigned; the
        /// constructor's InitializeComponent call is the first step after the field initializers.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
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
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.Label label23;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtColorId;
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
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmbSCommtype;
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtmtrs;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtTransportDetail;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label49;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkIsIGST;
        private System.Windows.Forms.TextBox txtDistanceMaster;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtMRP;
        private System.Windows.Forms.TextBox txtItemdesc;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtItemDecPer;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtRate1;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRate2;
        private System.Windows.Forms.TextBox txtFlatDiscount;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.Label lblDesign;
        /// <summary>
        /// A fresh Order object is created for each form instance, so two open forms never share
        /// it.
        /// </summary>
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Selection defaults are "" and 0 rather than null, so string and numeric comparisons on
        /// them are valid before any order is chosen.
        /// </summary>
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        /// <summary>
        /// Kept apart from SelectedOrderId so the earlier and the current order id can be held at
        /// once, for example 12 before and 15 after a new choice.
        /// </summary>
        public long OldSelectedOrderId = 0;
        public long EdityOrderId = 0;
        public long EditCustId = 0;
        public string EditCustName = "";
        /// <summary>
        /// This form object is constructed whenever the invoice form is, so its constructor runs
        /// even if it is never shown.
        /// </summary>
        ABM_6.Forms.Order.frmPendingOrderZENVATEC frm = new ABM_6.Forms.Order.frmPendingOrderZENVATEC();
        /// <summary>
        /// Program.MyCmp2 and Program.oGlobal are read here, during construction, so they must
        /// already hold usable values when the form is created; the objects receive whatever those
        /// members held at that moment.
        /// </summary>
        ABM6_Voucher.DataLayer.ReceiptDL ObjReceiptDL = new ABM6_Voucher.DataLayer.ReceiptDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Item.DistanceMasterDL  ObjDistanceMasterDL = new ABM6_Item.DistanceMasterDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Both flags are strings starting at "N" and "New"; any text can be stored, so a check
        /// against them only matches the exact same string.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// -1 is never a valid DataGridView row index, so it can mark that no row has been stored
        /// yet.
        /// </summary>
        public int IntRow = -1;
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        /// <summary>
        /// The discount is held as a double starting at 0.0.
        /// </summary>
        private double Discount = 0.0;
        /// <summary>
        /// The column object exists from construction, but it only appears in a grid once it is
        /// added to that grid's Columns collection.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// The rate type is a string ("1") rather than a number, so it is compared as text.
        /// </summary>
        private string RateType = "1";
        /// <summary>
        /// The account and invoice definition objects are fresh instances per form, so values left
        /// from another form do not carry over.
        /// </summary>
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        /// <summary>
        /// Built from the same two Program members as the other data-layer objects, so it depends
        /// on them being set before the form is created.
        /// </summary>
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The list holds OrderTransaction objects, not invoice transactions; it starts empty
        /// rather than null, so Add and Count work at once.
        /// </summary>
        List<IxveRix.Defination.OrderTransaction> lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
        public string stringKeyValue = "";

        /// <summary>
        /// Public and reference-typed, so any caller holding this list sees and makes the same
        /// changes as the form; replacing the field swaps the list for every later reader.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
 
        /// <summary>
        /// currentrow and currentcell start at -1, an index no grid row or cell can have, so they
        /// can show that no position has been saved.
        /// </summary>
        private bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;

        /// <summary>
        /// Both public flags default to false and can be set by the creating code before the form
        /// is used.
        /// </summary>
        public bool frmflag = false;
        public bool blnsizeflag = false;

        /// <summary>
        /// Starts null; the form only has a component container once something assigns one to this
        /// field.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion     

        public frmGInvoiceRESNew()
        {
            // Runs after all field initializers, so the data-layer objects and lists above already
            // exist when this call executes.
            InitializeComponent();
        }

    }
}
