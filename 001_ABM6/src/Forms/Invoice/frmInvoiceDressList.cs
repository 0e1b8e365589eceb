/*
 * Holds the control fields and public state of a Windows Forms form, and releases its component
 * container when the form is disposed. The controls are only declared here and none is created, so
 * they are all null until something assigns them. The public fields are plain mutable state:
 * callers can set values such as InvoiceId, InvoiceType or the period dates before showing the
 * form, or read them afterwards, and nothing here checks or links them. Dispose frees the
 * container first and then always hands off to the base Form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObbeNix;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control field is declared without an initializer, so each stays null until
        /// assigned, and code touching one before then throws NullReferenceException.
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
        /// <summary>
        /// Check holds a grid column object rather than a control, and it only shows in a grid once
        /// added to that grid's Columns collection.
        /// </summary>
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
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbCommission;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// InvoiceId, GvId and UpdateId have no initializer, so as fields they start at zero, and
        /// the explicit 0 on intRow gives the same default.
        /// </summary>
        public long InvoiceId;
        public long GvId;
        public int UpdateId;
        public int intRow = 0;
        public string DataField = "";
        public string DataValue = "";
        /// <summary>
        /// InvoiceType starts as SALES, the same text as itemType[0], so a caller that never sets
        /// it gets that value.
        /// </summary>
        public string InvoiceType = "SALES";
        public string Originaldup = "";
        /// <summary>
        /// UpdateFlag, unlike DataField, DataValue and Originaldup, starts as null rather than an
        /// empty string, so calling a string method on it before assignment throws.
        /// </summary>
        public string UpdateFlag;
        /// <summary>
        /// Both arrays are public fields whose elements any caller can replace, and a lookup by
        /// index depends on the order listed. For example, itemType[1] is SALES_RETURN, and
        /// ReportNameInvoice has six entries, indexes 0 to 5, so index 6 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string[] itemType = { "SALES", "SALES_RETURN", "PURCHASE", "PURCHASE_RETURN" };
        public string[] ReportNameInvoice = { "rptInvoiceSlim", "rptInvoiceDetailedSlim", 
			"rptInvoiceForOtherGarment", "rptInvoiceForGarment", "rptCustomerInvoice","rptInvoiceForGarmentOld" };



        /// <summary>
        /// LogMessage is private and has no initializer, so it is null until the class assigns it.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// SDate and EDate default to DateTime.MinValue until set, and nothing here keeps strSDate
        /// and strEDate in step with them.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// To store the starting date of the period
        /// </summary>
        public string strSDate;
        /// <summary>
        /// To store the ending date of the period
        /// </summary>
        public string strEDate;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true, meaning the call came from
            // Dispose() rather than a finalizer. The null check covers a form that never had a
            // container assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not the container was freed, so the Form still releases
            // its window handle. Skipping it would leave the handle allocated.
            base.Dispose(disposing);
        }
    }
}
