/*
 * Declares the controls of an invoice list form, the public fields a caller can set or read before
 * and after showing it, and a Dispose override. The control fields stay null until they are
 * assigned, so any code that uses them must run after the form creates them. The public fields
 * have defaults, so a form opened without setup still holds usable values.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM_6.Properties;
using ABM_6.Forms.Account;
  
namespace ABM_6.Forms.GInvoice
{  
    public partial class frmGInvoiceRSHList : System.Windows.Forms.Form
    {
        #region Controls

        /// <summary>
        /// Renaming any control field here also means renaming every reference to it in the class.
        /// </summary>
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        /// <summary>
        /// Check is held as a field of the grid's checkbox column, so code can address that column
        /// directly rather than by index.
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
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label1121;
        private ObbeNix.WeldanoItemListGrid alstQuality;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLotNo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private AmisysPeriodL.AmisysPeriodL amisysPeriodL1;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;

        #endregion
       
        #region  Variable Decleration 
    
        /// <summary>
        /// InvoiceId and GvId are long and start at 0. UpdateId is an int, so assigning a long id
        /// to it needs an explicit cast.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// DataField and DataValue start as empty strings rather than null, so string calls on them
        /// are safe until a caller assigns null.
        /// </summary>
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType = "";
        public string Originaldup = "";
        /// <summary>
        /// UpdateFlag is a plain string that starts as "Insert". Any comparison against it must
        /// match that spelling and case exactly.
        /// </summary>
        public string UpdateFlag = "Insert";
        /// <summary>
        /// Both arrays have a fixed size. itemType takes indexes 0 to 49 and ReportNameInvoice
        /// takes 0 to 9, and writing at index 50 or 10 throws IndexOutOfRangeException. Slots that
        /// are never assigned stay null.
        /// </summary>
        public string[] itemType = new string[50];
        public string[] ReportNameInvoice = new string[10];
        /// <summary>
        /// LogMessage is private and has no initializer, so it is null until assigned.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// SDate and EDate default to DateTime.MinValue. strSDate and strEDate are separate fields
        /// that default to null, so a DateTime and its string form do not stay in step unless both
        /// are set.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;

        public String strSDate;
        public String strEDate;
    #endregion

        /// <summary>
        /// Releases the components container only on an explicit dispose, where disposing is true,
        /// and only when the container exists. On the finalizer path, managed objects are left
        /// alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose runs in both cases, so the Form still releases its window handle and
            // child controls.
            base.Dispose(disposing);
        }
    }
}
