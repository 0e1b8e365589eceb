/*
 * Declares the controls and shared state of a Windows Forms form that is one partial piece of its
 * class, along with its disposal logic. The control fields cover a DataGridView with a checkbox
 * column, filter combo boxes, text boxes for search values and ranges, many action buttons, two
 * ObbeNix grids and two AmisysPeriodL controls. None of them are created or connected here, so
 * each holds null until it is assigned. The public fields let callers set or read identifiers,
 * flags, report names and a date range on the form instance. Dispose releases the components
 * container and then passes control to the base Form cleanup.
 */
using System;
using System.Windows.Forms;
using ExpandableGridView;
using ObbeNix;
using System.Drawing.Imaging;
using System.Net.Mail;
using Microsoft.VisualBasic;
using AmisysPeriodL;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : System.Windows.Forms.Form
    {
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
        /// Checkbox column of the grid. A DataGridViewCheckBoxCell's value starts as null rather
        /// than false, so code that reads it should handle null before casting.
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
        /// <summary>
        /// amisysPeriod1 and amPeriod are two separate AmisysPeriodL instances. A value set on one
        /// is not reflected in the other, so code must read from the instance it means.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbCommission;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btndelivery;
        private System.Windows.Forms.ComboBox cmbtcs;
        private System.Windows.Forms.CheckBox chkWhatsapp;
        private System.Windows.Forms.PictureBox pbOpen;
        private System.Windows.Forms.TextBox txtBackupLoc;
        private System.Windows.Forms.Button btnCopyImage;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cmbFilterByInvoices;
        private System.Windows.Forms.Button button3;

        /// <summary>
        /// Both ids are long and start at 0, so 0 is what a caller reads before any assignment.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        /// <summary>
        /// UpdateId has no initializer, but as an int field it also starts at 0, the same as
        /// intRow.
        /// </summary>
        public int UpdateId;
        public int intRow = 0;
        /// <summary>
        /// String fields default to null, not to an empty string, so callers that read DataField or
        /// DataValue before assignment must allow for null.
        /// </summary>
        public string DataField;
        public string DataValue;

        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        /// <summary>
        /// Both arrays are null until assigned, so indexing them before that throws a
        /// NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;

        private string LogMessage;
        /// <summary>
        /// SDate and EDate start at DateTime.MinValue. strSDate and strEDate are independent
        /// strings, and nothing here keeps them in step with the DateTime fields.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Container for non-visual components. It stays null unless it is assigned, which is why
        /// Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This follows the standard Dispose(bool) pattern. disposing is true for an explicit
        /// Dispose call and false when called from a finalizer, and managed objects are released
        /// only in the true case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets disposal succeed when no container was ever assigned. Without
            // it, closing the form would throw a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs in both cases, so the Form's own cleanup of its handle and
            // controls happens even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
