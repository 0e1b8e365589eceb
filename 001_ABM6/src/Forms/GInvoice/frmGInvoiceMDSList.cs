/*
 * Declares the state and control references for an invoice list form and releases its component
 * container on disposal. The public fields carry identifiers, filter values, flags, report names
 * and a date range that other code can set or read. The private fields refer to the form's
 * buttons, combo boxes, text boxes, check boxes, grids and period pickers. The Dispose override
 * frees the container when disposal is explicit and then always defers to the base form.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : System.Windows.Forms.Form
    {
        #region Global Variable ...
        /// <summary>
        /// InvoiceId and GvId are 64-bit and start at zero; as public fields, other code can set
        /// them before the form is shown or read them afterwards.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId = 0;
        public int intRow = 0;
        /// <summary>
        /// DataField and DataValue start as empty strings rather than null, so string operations on
        /// them before assignment do not throw.
        /// </summary>
        public string DataField = string.Empty;
        public string DataValue = string.Empty;
        /// <summary>
        /// These three string fields are also initialised, so they are non-null before any
        /// assignment.
        /// </summary>
        public string InvoiceType = "";
        public string Originaldup = "";
        public string UpdateFlag = "";
        /// <summary>
        /// LogMessage has no initialiser and stays null until something assigns it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Both arrays start null; code that indexes itemType or ReportNameInvoice must allocate
        /// them first or it will throw.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// SDate and EDate hold DateTime.MinValue until assigned, while their string counterparts
        /// strSDate and strEDate stay null.
        /// </summary>
        public DateTime SDate, EDate;
        public String strSDate, strEDate;
        #endregion

        #region Control Variables ...
        /// <summary>
        /// Being private, these control references are reachable only from within this class; other
        /// forms must go through the public fields or members.
        /// </summary>
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbInvoiceType;
        /// <summary>
        /// alstFilter and alstagent are list grids from the Weldano control library, declared here
        /// like the standard controls so the designer code can wire them.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ComboBox cmbPrintList;
        private ObbeNix.ObbeNixGrid alstagent;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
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
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        /// <summary>
        /// weldanoPeriod1 and amPeriod are two separate instances of the same period control.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private CheckBox checkBox1;
        /// <summary>
        /// amisysPeriod1 is a third instance of the same period control type, distinct from the
        /// other two.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private CheckBox chkWhatsapp;
        private CheckBox chkEmail;
        private ComboBox cmbFilterByInvoices;
        private CheckBox chkwhatsappnew;
        #endregion

        /// <summary>
        /// Follows the standard dispose pattern: disposing is true for an explicit Dispose call and
        /// false on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on the explicit path, because other managed
            // objects may already be finalized when the finalizer runs.
            if (disposing)
            {
                // The null check avoids a NullReferenceException when no component container was
                // ever created.
                if (components != null)
                    components.Dispose();
            }
            // The base call runs in both paths so the form still releases its window handle and
            // disposes its child controls.
            base.Dispose(disposing);
        }
    }
}
