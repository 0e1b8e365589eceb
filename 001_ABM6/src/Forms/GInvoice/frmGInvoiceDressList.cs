/*
 * Declares one part of a Windows Forms window class. It holds public fields through which callers
 * exchange identifiers, filter text, dates and flags with the form, a fixed table of report names,
 * and private references to the window's controls. It also has the Dispose override that releases
 * designer components. The fields carry no logic here; they are plain storage, set and read by
 * code in the same class or by whoever creates the form.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        #region INITIALIZE DECLARATION

        /// <summary>
        /// These public fields are set and read directly on the form instance, with no properties
        /// or checks, so any value a caller assigns is used as it stands.
        /// </summary>
        public long InvoiceId;
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Starts at 0 until code changes it.
        /// </summary>
        public int intRow = 0;
        public string DataField;
        public string DataValue;
        public String InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public String[] itemType;
        /// <summary>
        /// Holds seventeen report names, indexed from zero, and several repeat: "GInvoice" is at
        /// indices 1, 5 and 16, and "InvoicePvcLeather" at 14 and 15, so different indices can
        /// select the same report.
        /// </summary>
        public string[] ReportNameInvoice = { "GInvoiceNew", "GInvoice", "GInvoiceExports", "MTInvoice", "RoyalRameInvoice", "GInvoice", "GInvoiceReceivable", "apparelInvoice", "InvoiceHollmark", "InvoicePrismic", "GInvoiceFestival", "dispatchInvoice", "furnitureInvoice", "footwearInvoice", "InvoicePvcLeather", "InvoicePvcLeather","GInvoice" };
        /// <summary>
        /// Private and null until assigned, so any code that reads it must allow for null.
        /// </summary>
        private string LogMessage = null;

        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        #endregion

        #region CONTROLS DECLARATION

    /// <summary>
    /// These control references are private, so outside code can reach the window's inputs only
    /// through the public fields above, not through the controls themselves.
    /// </summary>
    private ComboBox cmbFilter;
    private Panel pnlFooter;
    private Button btnFilter;
    private Panel pnlHeader;
        private Label lblHeader;
    private GroupBox gbWork;
    private DataGridView dataGridView1;
    private GroupBox gbMain;
    private DataGridViewCheckBoxColumn Check;
    private Label label3;
    private TextBox txtInvoiceNo; 
    private TextBox txtTransport;
    private Label label11;
    private Label label9;
    private TextBox txtAmountTo;
    private Label label8;
    private TextBox txtAmountFrom;
    private Label label4; 
    private TextBox txtLrNo; 
    private Button btnInvoiceList1;
    private Button btnInvoiceList;
    private CheckBox chkPrintPreview; 
    private Button btnPackingSlip;
    private Button btnTransport;
    private Button btnCancel;
    private Button btnEdit;
    private Button btnDelete;
    private Button btnsalesRegister;
    private ComboBox cmbCashCredit;
    private Button btnDueList;
    private ComboBox cmbPaidType;
    private Button btnAgenDuelist;
    private TextBox txtCity;
    private Label label14;
    private Button btnChalln;
    private Button btnInvoiceNew;
    private ComboBox cmbPrintList;
    private TextBox txtPaymentDays;
    private Label label5;
    private ComboBox cmbsales;
    private Button btnSMSSeviceNew;
    private CheckBox chkSelectAll;
    private ComboBox cmbsendSMS;
    private Label label10;
    private Label label12;
    private Button btnRCVD;
    private Button btnUpdateLRNo;
    private ComboBox cmbyesno;
    private DateTimePicker dtpDueDate;
    private Button BtnUpAComm;
    private TextBox txtAgnetCommPer;
    private Button btnGenerateComm;
    private RadioButton rdgeneomm;
    private RadioButton rdwogeneomm;
    private RadioButton rdall;
    private TextBox txtSerch;
    private GroupBox gbWork1;
    private ComboBox CmbUser;
    private CheckBox chkshowLastyer;
    private CheckBox chkShowreference;
    private ObbeNix.ObbeNixGrid alstFilter;
    private ObbeNix.ObbeNixGrid alstagent;
    private Label label2;
    private Button btnPrintNew;
    private CheckBox chkWithPymtDays;
    private CheckBox ChkWithAddress;
    private GroupBox groupBox1;
    private TextBox txtBaleNo;
    private Label label17;
    private Button btnManualClear;
    private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
    private CheckBox checkBox1;
    private AmisysPeriodL.AmisysPeriodL amPeriod;
    private ComboBox cmbCommission;
    private Label label13;
    private ComboBox cmbOrderBy;
    private Label label15;
    private Panel panel1;
    private ComboBox cmbLocalOutStation;
    private Label label52;
    private ComboBox cmbRegisterd;
    private CheckBox chkEmail;
    private Button button1;
    private Button button2;
    private Label label1;
    private ComboBox cmbDiscount;
    private ComboBox cmbTCS;
    private Label label6;
    private CheckBox chkWhatsapp;
    private Button btncancelbill;
    private ComboBox cmbFilterByInvoices;
    private Button button3;
    private Button btnCopyImage;
    private ComboBox cmbMSME;
    private Button btnLRWhatsApp;
    private CheckBox chkwhatsappnew;
        #endregion

        /// <summary>
        /// Follows the standard dispose pattern: components is disposed only on an explicit Dispose
        /// call, when disposing is true, and only if it exists, while base.Dispose always runs so
        /// the form's window handle and child controls are released as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // During finalization other managed objects may already have been collected, which is
            // why the disposing check must pass before components is touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
