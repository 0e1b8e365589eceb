/*
 * Holds the control fields and public state of an invoice-entry form split across a partial class.
 * It also reads a comma-separated list of report names from application settings when an instance
 * is created, and releases its component container when disposed. Control fields start as null and
 * numeric state fields at zero. The report list is filled before any constructor body runs.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ABM_6;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Configuration;
using MySql.Data.MySqlClient;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {
        /// <summary>
        /// Control references for the form's header, entry fields, grids and footer; each stays
        /// null until assigned, so code that uses them must run after they are created.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;                     
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;     
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;           
        private ObbeNix.ObbeNix alstTrasport;          
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// Customer and item pickers use grid-style ObbeNix variants, while agent, transport,
        /// delivery and alstHaste use the plain ObbeNix.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.Label lblGodown;
        private System.Windows.Forms.ComboBox cmbGoDown;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbUnit;

        /// <summary>
        /// Holds text for logging; it is private and unset here, so it stays null until a member of
        /// this class assigns it.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// new int() and new long() yield zero, the same as the default, so each of these public
        /// row, id and group values starts at 0, and other code can read or overwrite it directly.
        /// </summary>
        public int IntRow = new int();
        public long GvId = new long();
        public long ItemId = new long();        
        public int GrpId = new int();
        public int DesginId = new int();

        /// <summary>
        /// Both start as null; itemType is an array reference with no length until something
        /// assigns it.
        /// </summary>
        public string Originaldup;
        public string[] itemType;
        /// <summary>
        /// Evaluated once per instance, before the constructor body, from the appSettings key
        /// ReportNameInvoiceSet1. Split keeps blanks and spaces, so "A, B," gives three entries:
        /// "A", " B" and an empty string. If the key is absent, AppSettings yields null and the
        /// Split call throws, so creating the form fails.
        /// </summary>
        public string[] ReportNameInvoice = (string[])System.Configuration.ConfigurationManager.AppSettings["ReportNameInvoiceSet1"].Split(',');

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
            // Managed parts are released only on an explicit Dispose, not on the finalizer path
            // where disposing is false; the null check covers a form whose container was never
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the Form base class can free its window handle and child
            // controls.
            base.Dispose(disposing);
        }
    }
}
