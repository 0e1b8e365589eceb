/*
 * Declares the fields of a Windows Forms form class. These are references to its buttons, panels,
 * labels, text boxes, combo boxes, date pickers, radio buttons and grid controls, plus a few
 * public and private state fields. Because the class is partial, these fields are shared with
 * every other part of the same class, including the designer part that disposes the component
 * container. Nothing here assigns a control, so each reference holds null until some code creates
 * it.
 */
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        /// <summary>
        /// From here on, the control types are written without the System.Windows.Forms prefix,
        /// which the using directive at the top of the file allows. They are the same types as the
        /// fully qualified fields above, so both spellings may be mixed freely.
        /// </summary>
        private GroupBox groupBox1;
        private Label label25;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private ComboBox cmbratelist;
        private Label label26;
        private Label label27;
        private TextBox txtRcvdAmt;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label BarCode;
        private TextBox txtBarCode;
        private Label label44;
        private TextBox txtSrNo;
        private Label label41;
        private TextBox txtGodown;
        private TextBox txtMrp;
        private Label label14;
        private TextBox txtIPacking;
        private Label label36;
        private TextBox txtRateNetAmt;
        private Label lblLabel;
        private TextBox txtPcs;
        private Label label15;
        private Label label47;
        private TextBox txtRate;
        private Label label40;
        private Label label24;
        private ComboBox cmbCashCredit;
        /// <summary>
        /// These list-grid, item-grid and HSN types come from the ObbeNix namespace imported
        /// above, not from Windows Forms.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid alstItem;
        private Label label21;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private ObbeNixHSN alstHSNCode;
        private TextBox txtGStateCode;
        private Label label2;
        private Label label3;
        private ComboBox cmbComm;
        private TextBox txtpymtdays;
        private Label label43;
        private Label label13;
        private Label label23;
        private TextBox txtAgentComPer;
        private TextBox txtDeliveryAt;
        private Label label8;
        private Label label10;
        private TextBox txtDisplayName;
        private Label label6;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private Label label9;
        private Label label11;
        private Label label17;
        private Label label18;
        private Label label19;
        /// <summary>
        /// These two fields share the type of the first list grid but are separate references, so
        /// each must be created and placed on its own.
        /// </summary>
        private ObbeNixGrid alstHaste;
        private ObbeNixGrid alstAgent;
        private TextBox txtOffer;
        private Label label42;
        private Panel panel1;
        private TextBox txtColor;
        private Label label7;
        private TextBox txtPurchaseInvNo;
        private Label label20;
        private Label label29;
        private Label label28;
        private TextBox txtGRate;
        private TextBox txtWRate;
        private Panel panel2;
        /// <summary>
        /// Windows Forms unchecks the other radio buttons in the same parent container when one is
        /// checked, so these four act as a single choice only if they share one parent.
        /// </summary>
        private RadioButton rdTotal;
        private RadioButton rdGSTRate;
        private RadioButton rdRate;
        private RadioButton rdNetAmt;
        private Label label48;
        private TextBox txtBarCode1;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Label label16;
        private TextBox txtGstRate;
        private CheckBox chkReverseCharge;
        private Label label49;
        private Label label50;
        private TextBox txtCessAmt;
        private TextBox txtCessPer;
        private Label lblRcvd;
        private Label label51;
        private ComboBox cmbtcs;
        /// <summary>
        /// Public array fields start out as null, so any code that reads itemType or
        /// ReportNameInvoice before something assigns them must expect null rather than an empty
        /// array.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// This field is private and unassigned here, so it holds null until a member of this class
        /// sets it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// IntRow, GvId, GrpId and DesginId are public and start at zero. Code outside the class
        /// can set them directly, so zero is what a reader sees whenever nothing has assigned them
        /// yet.
        /// </summary>
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Like every control field in this file, this one is declared but not constructed, so it
        /// is null until created and added to the form.
        /// </summary>
        private Label lblCustomerTurnover;


    }
}
