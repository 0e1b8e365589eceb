/*
 * Declares the controls of a Windows Forms window and its public state for filtering, listing and
 * printing invoices, and releases its component container when the form is disposed. The using
 * aliases settle name clashes between System.Data and Excel interop types. The public fields start
 * at zero, empty strings or fixed-size arrays, so any caller that needs other values has to assign
 * them before the form's other code reads them.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Data.OleDb;
using Weldano;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Forms.Voucher;
using Microsoft.Office.Interop.Excel;

using DataTable = System.Data.DataTable;
using Excel = Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// The controls from here down are only declared in this file; each stays null until it is
        /// created and assigned.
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
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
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
        private System.Windows.Forms.Button btnPrint;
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
        private System.Windows.Forms.Label label13;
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
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// A custom control from the AmisysPeriodL library, declared like the other controls.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        /// <summary>
        /// ObbeNix grid controls are used here next to the standard DataGridView above.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;

        /// <summary>
        /// These public fields start at 0 or an empty string. Other classes can read or set them
        /// directly, since nothing here validates or restricts them.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId = 0;
        public int intRow = 0;
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType = "";
        public string Originaldup = "";
        public string UpdateFlag = "";
        /// <summary>
        /// Both arrays have a fixed length, 15 and 50. Their slots start as null, and any index
        /// outside 0 to 14 or 0 to 49 throws IndexOutOfRangeException.
        /// </summary>
        public string[] itemType = new string[15];
        public string[] ReportNameInvoice = new string[50];
        /// <summary>
        /// This is private, unlike the other state fields, so only the form's own code can reach
        /// it.
        /// </summary>
        private String LogMessage;
        /// <summary>
        /// These are default(DateTime) until assigned.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// These string fields are not set from SDate and EDate here. They must be assigned on
        /// their own, or they stay null.
        /// </summary>
        public string strSDate, strEDate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, when disposing is
            // true. The null check covers a form whose container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form cleanup runs in every case, so it still releases the window handle and
            // child controls even when no container exists.
            base.Dispose(disposing);
        }
    }
}
