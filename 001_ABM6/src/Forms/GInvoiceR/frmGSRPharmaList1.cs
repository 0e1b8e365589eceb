/*
 * Holds the public state and control references of a Windows Forms window, and releases its
 * resources when it closes. The public fields can be set by any code holding the form, for example
 * before it is shown: two long ids, an update number, strings for type, flag and field/value data,
 * two six-slot string arrays and two dates with string twins. The private fields reference the
 * form's grid, filter, text box, button, combo box and option controls. Dispose frees the
 * components container before handing off to the base Form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Net.Mail;
using Weldano;
using ObbeNix;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts at 0, so a 0 here means no id has been assigned yet; long allows ids beyond the
        /// int range.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Has no initializer, so as a class field it reads 0 until assigned.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        /// <summary>
        /// This string and the next two start as "" rather than null, so comparisons or
        /// concatenation on them cannot hit a null before they are set.
        /// </summary>
        public string InvoiceType = "";
        public string Originaldup = "";
        public string UpdateFlag = "";
        /// <summary>
        /// Fixed at six slots: indexes 0 to 5 are valid, index 6 throws IndexOutOfRangeException,
        /// and every slot is null until filled.
        /// </summary>
        public string[] itemType = new string[6];
        public string[] ReportNameInvoice = new string[6];
        private string LogMessage;
        /// <summary>
        /// As a DateTime field it holds DateTime.MinValue until assigned.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Unlike the strings above, this and strEDate have no initializer and stay null until set.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer (disposing false), managed objects may already be
            // finalized, so they are skipped; the null check covers the case where no container
            // was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on every path, so the base Form's own handles are released even when the branch
            // above is skipped.
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        /// <summary>
        /// A check-box column; its cells hold a per-row checked state.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Paired with txtAmountFrom as the upper and lower text inputs for an amount.
        /// </summary>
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
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
    }
}
