/*
 * Declares part of a Windows Forms window that pairs filter inputs (combo boxes, an amount range,
 * text boxes and period pickers) with a grid whose rows carry check boxes, plus many action
 * buttons. Public fields hold identifiers, flags and a date range that other code can read or set.
 * Dispose releases the component container before the base form tears down.
 */
using System;
using System.Web;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml.Serialization;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Each control field holds only a reference. Nothing here creates the controls, so code
        /// that uses them must run after they are assigned.
        /// </summary>
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        /// <summary>
        /// This check-box column lets grid rows be marked one by one.
        /// </summary>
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
        private Label lblInvoiceType;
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
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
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
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private TextBox txtLotNo;
        private Label label15;

        /// <summary>
        /// These public fields start at zero or null until some code assigns them.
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
        /// Fixed list of four entries in this order, so any index into it must stay between 0 and
        /// 3.
        /// </summary>
        public string[] itemType = new string[] { "Fabric", "Grey", "Yarn", "Trim" };

        /// <summary>
        /// Three entries in fixed order, reachable by index 0, 1 and 2.
        /// </summary>
        public string[] ReportNameInvoice = new string[] { "ReportName", "pdf_subpath", "Extns" };


        private string LogMessage;
       
        /// <summary>
        /// Each new form instance reads the clock once for each field, so both start at
        /// construction time and may differ by a few ticks.
        /// </summary>
        public DateTime SDate = DateTime.Now;
        public DateTime EDate = DateTime.Now;
        /// <summary>
        /// The text forms of the range start empty rather than null, so string calls on them do not
        /// throw before assignment.
        /// </summary>
        public string strSDate = "";
        public string strEDate = "";

        /// <summary>
        /// May stay null if no components were added, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// disposing is true only on an explicit Dispose call, so the container is released only
        /// then. base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
