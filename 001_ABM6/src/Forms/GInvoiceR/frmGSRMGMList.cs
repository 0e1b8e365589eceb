/*
 * Declares the controls and the public, externally settable state of a list form as fields of the
 * partial class, and releases designer-created components when the form is disposed. Control
 * fields are private and are reached only through the form itself. The public fields carry values
 * that other code can read or set on the form instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMList : Form
    {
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
        /// <summary>
        /// These are plain public fields with no property logic, so any holder of the form can
        /// overwrite them at any time and nothing here validates their values.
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
        /// Both arrays are null until assigned, so code that indexes them must set them first or
        /// check for null.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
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
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// The DateTime and string period fields are independent fields, so assigning SDate or
        /// EDate does not update strSDate or strEDate, and callers must keep each pair consistent.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        private Label label15;
        private Panel panel1;
        private ComboBox cmbLocalOutStation;
        private Label label52;
        private ComboBox cmbRegisterd;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization, and
            // the null check covers a form on which no component container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs last so the Form releases its own handle and child controls after
            // the components are gone.
            base.Dispose(disposing);
        }
    }
}
