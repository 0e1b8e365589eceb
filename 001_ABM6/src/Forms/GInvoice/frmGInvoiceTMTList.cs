/*
 * Declares the controls and public state of a Windows Forms window that lists invoices: filter
 * inputs, print and action buttons, a grid, and picker controls. It also overrides Dispose so that
 * the form's component container is released along with the form. The fields are only declared
 * here. No control is created, laid out or wired to events in this code.
 */
using System;
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : Form
    {
        /// <summary>
        /// These control fields start as null. Any member that reads one before it is assigned
        /// throws NullReferenceException.
        /// </summary>
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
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
        private CheckBox chkwithRate;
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
        /// <summary>
        /// Filter and agent pickers use the ObbeNixGrid control rather than a ComboBox.
        /// </summary>
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        /// <summary>
        /// Two period pickers of the same type are declared, weldanoPeriod1 and amPeriod.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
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
        private ObbeNixGrid alstHaste;
        private Label label1;
        private CheckBox chkWhatsapp;
        private Label label6;
        private WeldanoItemListGrid alstItem;
        private Label label7;
        private ComboBox cmbFilterByNote;
        private CheckBox chkwhatsappnew;

        /// <summary>
        /// The public fields below are read and written directly, with no property checks. Other
        /// code can set them to any value, including zero, empty or null.
        /// </summary>
        public long InvoiceId;
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        /// <summary>
        /// The arrays are null until assigned. Code that indexes them must check or assign them
        /// first.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// This is the only private non-control field in the group, so only members of this class
        /// can read or set the log text.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// The DateTime pair and the string pair strSDate and strEDate are separate fields. Nothing
        /// here keeps them in step, so changing one pair leaves the other unchanged.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// A true value for disposing means the call came from Dispose() and managed objects may be
        /// released. False means the finalizer path, where they must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips the container when the form has none, which avoids a
            // NullReferenceException during teardown.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs on both paths so that Form can release its own resources even
            // when no container was disposed.
            base.Dispose(disposing);
        }
    }
}
