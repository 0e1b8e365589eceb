/*
 * Declares part of a Windows Forms form class: the fields for its filter, grid, button, check box
 * and text controls, a set of public fields that outside code can read or set directly, and the
 * override that releases the form's component container. None of the fields gets a control or a
 * value from user input in this code, and no event handlers are shown here.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each control field starts as null and is not created or added to the form in this code,
        /// so any access before some code assigns it throws a NullReferenceException.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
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
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        /// <summary>
        /// These three list fields use a grid control type from an external library rather than the
        /// standard DataGridView used by dataGridView1.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.Button btnsms;
        private System.Windows.Forms.Button btnOnAccountClear;
        private System.Windows.Forms.CheckBox chkWhatsapp;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.TextBox txtSRType;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btncancelbill;
        private System.Windows.Forms.Button btnUpdateEinvoice;
        private System.Windows.Forms.ComboBox cmbFilterByInvoices;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.ComboBox cmbParcelStatus;

        #region  DECLARATION

        /// <summary>
        /// These public numeric fields start at zero until assigned, and because they are plain
        /// fields rather than properties, setting them runs no validation or change logic.
        /// </summary>
        public Int64 InvoiceId = 0;
        public Int64 GvId = 0;
        public Int32 UpdateId = 0;
        public Int32 intRow = 0;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// This flag is a string defaulting to "0", not a bool, so any check on it has to compare
        /// string values.
        /// </summary>
        public string UpdateFlag = "0";
        /// <summary>
        /// Both arrays default to null with no allocation here, so reading their length or an
        /// element before assignment throws.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Unlike the surrounding public fields, this message is private, so only this class can
        /// set or read it.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// The DateTime fields default to DateTime.MinValue, while the string fields beside them
        /// default to null; nothing here keeps each pair in step.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        #endregion

        /// <summary>
        /// This container holds non-control components registered with the form and stays null
        /// unless assigned, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The disposing argument is true for an explicit Dispose call and false when running from
        /// the finalizer, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions must hold: managed components are released only on an explicit
            // dispose, and the null check avoids an exception when no container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs in every case, so the Form still releases its window handle and
            // its child controls even when components is null.
            base.Dispose(disposing);
        }
    }//end of partial class
}//end of namespace
