/*
 * Declares a Windows Forms form that holds references to many controls: combo boxes and text boxes
 * for filtering, buttons, check boxes, radio buttons, a data grid with a check box column, and
 * grid and period controls from external libraries. Its public fields carry invoice ids, an
 * invoice type, date ranges and report names that any code holding the form can set before showing
 * it or read afterwards. Disposal releases the component container, when one exists, before
 * handing off to the base Form, so its components are freed when the form is disposed.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{ 
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// These control references start as null and are usable only after something assigns them,
        /// so touching one earlier throws a NullReferenceException.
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
        /// A DataGridViewCheckBoxColumn gives each grid row a check box cell, and code reading it
        /// should allow for a null value before the user ticks the box.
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
        /// <summary>
        /// These controls are typed by their fully qualified names, so no using directive is needed
        /// for the ObbeNix or AmisysPeriodL namespaces.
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
        private System.Windows.Forms.Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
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
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox chkwhatsappnew;
        private System.Windows.Forms.ComboBox cmbMSME;

        /// <summary>
        /// InvoiceId, GvId and UpdateId start at zero, so a caller that never sets them leaves them
        /// at zero, which code can test to tell that no record was given.
        /// </summary>
        public long InvoiceId = 0;
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// intRow has no initializer and so defaults to 0, while DataField, DataValue, InvoiceType
        /// and Originaldup default to null rather than empty, unlike UpdateFlag.
        /// </summary>
        public int intRow;
        public String DataField;
        public String DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag = string.Empty;
        /// <summary>
        /// itemType has exactly one slot and ReportNameInvoice has three, with indexes 0 to 2;
        /// writing ReportNameInvoice[3] throws an IndexOutOfRangeException, and every slot starts
        /// as null.
        /// </summary>
        public string[] itemType = new string[1];
        public string[] ReportNameInvoice = new string[3];
     

        /// <summary>
        /// LogMessage is private, so only this class can change it, and it starts empty rather than
        /// null so string members such as Length work without a null check.
        /// </summary>
        private string LogMessage = string.Empty;
      
        /// <summary>
        /// SDate and EDate each read DateTime.Now in local time when the form object is
        /// constructed, so the default range is that moment, including its time of day. The two
        /// values may differ by a few ticks because they are read separately.
        /// </summary>
        public DateTime SDate = DateTime.Now;
        public DateTime EDate = DateTime.Now;

        /// <summary>
        /// The string forms of the dates start empty and are not derived from SDate or EDate; they
        /// change only when something assigns them.
        /// </summary>
        public string strSDate = string.Empty;
        public string strEDate = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from the finalizer, and managed objects such
            // as components must not be touched then, so only the base call runs. The null check
            // covers a form whose container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs in both cases so that Form can release its window handle and its
            // child controls.
            base.Dispose(disposing);
        }
    }
}
