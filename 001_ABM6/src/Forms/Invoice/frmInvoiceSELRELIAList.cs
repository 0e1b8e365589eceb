/*
 * Declares, as one part of a partial Windows Forms class, the controls of an invoice list screen,
 * along with public fields that other code can read and set to pass the selected record, report
 * names and a date range. The control fields have no initializers, so each stays null until other
 * code in the class assigns it. Dispose releases the components container before the base form
 * disposes its window handle and child controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Invoice
{
    /// Class to provide screen for showing the customer invoice list
    /// Functionality
    /// 1)To print the invoice
    /// 2)To View the invoice
    /// 3)To edit the invoice
    /// 4)To delete the invoice
    public partial class frmInvoiceSELRELIAList : System.Windows.Forms.Form
    {
        /// <summary>
        /// None of these control fields has an initializer, so each holds null until it is
        /// assigned, and any member that touches one before then throws NullReferenceException.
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
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;

        /// Invoice Id of the selected record
        public long InvoiceId;

        /// GvId of the selected record
        public long GvId;

        /// <summary>
        /// UpdateId is public and unset here, so it reads 0 until a caller assigns it. Because it
        /// is a field rather than a property, other forms write it directly with no validation.
        /// </summary>
        public int UpdateId;

        /// Current selected row 
        public int intRow;

        /// Header columns fieldname for listing 
        public string DataField;

        /// Header columns fieldvalue for listing 
        public string DataValue;

        /// <summary>
        /// InvoiceType and the other string fields start as null, so calling string methods on them
        /// fails until a value is assigned.
        /// </summary>
        public string InvoiceType;

        /// Tells whether to print orginal duplicate
        public string Originaldup;
        
        public string UpdateFlag;

        /// <summary>
        /// Both arrays are created with exactly 50 slots, all null at first. Valid indexes run from
        /// 0 to 49, and index 50 or above throws IndexOutOfRangeException, so code filling them
        /// must stop at 50 entries.
        /// </summary>
        public string[] itemType = new string[50];
        public string[] ReportNameInvoice = new string[50];

        /// <summary>
        /// Unlike the public fields around it, LogMessage is private, so only members of this
        /// partial class can set or read it.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// DateTime is a value type, so SDate and EDate start at DateTime.MinValue rather than
        /// null. A caller must set both before they describe a real range.
        /// </summary>
        public System.DateTime SDate;
        public System.DateTime EDate;

        /// <summary>
        /// Nothing here derives the text dates from SDate and EDate. Setting one pair leaves the
        /// other pair unchanged, so both must be assigned if code reads both.
        /// </summary>
        public string strSDate;
         
        public string strEDate;

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releasing the memory used by the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when Dispose() is called explicitly and false when the finalizer
            // runs. Managed objects such as the components container are released only in the
            // first case, because during finalization they may already have been collected.
            if (disposing)
            {
                // The container can be null when no component was ever registered with it, and
                // this check avoids a NullReferenceException in that case.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases and releases the form's window handle and child
            // controls. Leaving it out would leave them undisposed.
            base.Dispose(disposing);
        }
    }
}
