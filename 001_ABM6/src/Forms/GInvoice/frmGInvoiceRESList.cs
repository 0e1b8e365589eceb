/*
 * Declares the controls of a Windows Forms form as private fields, along with public fields that
 * other code can set or read to pass ids, flags, report names and a date range into the form. It
 * also overrides Dispose so the form's components container is released before the base form
 * cleans up. Only the public state fields get values here; their defaults are zero, empty strings,
 * No, null, fixed-size arrays and the current time.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using ABM_6.Forms.Order;
using System.Web.Script.Serialization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each control field starts as null, so using a member through one before it is assigned
        /// throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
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
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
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
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkWhatsapp;
        private System.Windows.Forms.CheckBox chkEmail;

        /// <summary>
        /// The three ids default to 0, so a caller that sets none of them leaves zero in each. They
        /// are public fields rather than properties, so no check runs when they are set.
        /// </summary>
        public long InvoiceId = 0; public long GvId = 0; public int UpdateId = 0;
        public int intRow = 0;
        public string DataField = "", DataValue = "", InvoiceType = "";
        /// <summary>
        /// Unlike the other string fields, this one starts as null rather than an empty string, so
        /// code that reads it must handle null.
        /// </summary>
        public string Originaldup = null;
        /// <summary>
        /// Holds the text No by default rather than a bool, so any comparison against it depends on
        /// the exact string content and case.
        /// </summary>
        public string UpdateFlag = "No";
        /// <summary>
        /// Allocated with 22 slots, each null until filled. Indexes 0 to 21 are valid, and 22 or
        /// more throws IndexOutOfRangeException.
        /// </summary>
        public string[] itemType = new string[22];
        /// <summary>
        /// Allocated with 30 null slots, so valid indexes run from 0 to 29.
        /// </summary>
        public string[] ReportNameInvoice = new string[30];
        /// <summary>
        /// Private and uninitialised, so it holds null until assigned.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Both ends of the range take the current time when the form object is created, so by
        /// default they mark almost the same instant rather than a span. The string forms below
        /// start empty and are not derived from these values here.
        /// </summary>
        public DateTime SDate = DateTime.Now;
        public DateTime EDate = DateTime.Now;
        public string strSDate = "";
        public string strEDate = "";
        
        
        /// <summary>
        /// Managed components are released only when disposing is true, which is the case for an
        /// explicit Dispose call. On the finalizer path only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips the release when no components container exists, which avoids a
            // NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths, so the base Form always frees its own resources whatever the
            // disposing flag is.
            base.Dispose(disposing);
        }
    }
}
