/*
 * Declares the controls and public state fields of an invoice list form, as one part of a partial
 * class, and releases the form's component container when the form is disposed. Controls held in
 * these fields can only be reached after the designer code assigns them. The public fields carry
 * values between this form and any code holding a reference to it, since no member here reads or
 * writes them.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Mail;
using System.Data.OleDb;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        private ComboBox cmbFilter;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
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
        /// <summary>
        /// These are public fields, not properties, so callers change them directly with no
        /// validation or change notification. Numeric fields start at 0 and strings at null until
        /// something assigns them.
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
        /// <summary>
        /// Holds three labels at indexes 0 to 2, so index 1 yields "Challan Item", and any index of
        /// 3 or above throws IndexOutOfRangeException.
        /// </summary>
        public string[] itemType = { "Direct Item", "Challan Item", "Scrap Item" };
        /// <summary>
        /// Holds seven display labels. Only the first five begin with a numeric prefix such as "1.
        /// ", so the array index, not the label text, is the one position scheme that covers every
        /// entry.
        /// </summary>
        public string[] ReportNameInvoice = { "1. Invoice1 No Logo", "2. Invoice-2 With Logo", "3. Invoice-3 With Logo", "4. Invoice-4 Without Logo", "5. With Rate", "Invoice6 Without Logo 1-Dec-18", "Invoice6-PrntI Without Logo 7-Dec-18 " };
        private string LogMessage;

        /// <summary>
        /// The form has two period controls (weldanoPeriod1 and amPeriod), so each filter step has
        /// to read from the intended one.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        /// <summary>
        /// The range is kept both as DateTime values and as strings. The DateTime pair defaults to
        /// DateTime.MinValue and the string pair to null, and nothing here keeps the two forms in
        /// step.
        /// </summary>
        public System.DateTime SDate;
        public System.DateTime EDate;
        public string strSDate;
        public string strEDate;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization. The null check guards against a designer container that was never
            // created, which would otherwise throw NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs on both the disposing and finalizer paths, so the Form always
            // releases its own window resources whatever happened to the component container.
            base.Dispose(disposing);
        }
    }
}
