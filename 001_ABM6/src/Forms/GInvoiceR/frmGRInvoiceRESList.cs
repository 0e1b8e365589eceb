/*
 * Holds the control references and public state fields of a Windows Forms form, and overrides
 * Dispose so that the form's component container is released together with the form itself.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        private ObbeNix.ObbeNixGrid alstFilter;

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        /// <summary>
        /// InvoiceId and GvId start at 0, and being public they can be set or read by other classes
        /// before or after the form is shown.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId;
        public int intRow;
        /// <summary>
        /// DataField and DataValue start as empty strings, while InvoiceType, Originaldup,
        /// UpdateFlag and the two string arrays start as null until something assigns them.
        /// </summary>
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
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
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbPrintList;
        private ComboBox cmbsales;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        string LogMessage;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label15;
        /// <summary>
        /// SDate and EDate hold DateTime.MinValue until assigned, and strSDate and strEDate stay
        /// null, so a caller that reads them early gets those defaults.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        private Panel panel1;
        private ComboBox cmbLocalOutStation;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Button btnsms;
        private Button btnOnAccountClear;

        /// <summary>
        /// Releases the form's resources; it is reached through an explicit Dispose call or through
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so managed components are
            // released only then, and the null check skips a form whose container was never
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in both cases, so the Form's own handle and resources are
            // released even when components is null.
            base.Dispose(disposing);
        }
    }
}
