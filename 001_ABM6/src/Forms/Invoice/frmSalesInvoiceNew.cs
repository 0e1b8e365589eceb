/*
 * Declares the controls and the public working values of a sales invoice entry form, and releases
 * the form's resources when it is disposed. Each field starts at its language default, null for
 * controls, strings and arrays, zero for the numbers and DateTime.MinValue for the date, until
 * something assigns it. The public fields can be set from outside the form before it is shown.
 * Dispose frees the components container first and then lets the base form dispose itself and its
 * child controls.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Control types are written with their full System.Windows.Forms names because the Excel
        /// interop namespace imported above also defines types such as Button, Label and TextBox,
        /// and short names would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DateTimePicker dtpLRDate;
        private System.Windows.Forms.DateTimePicker dtpOADate;
        private System.Windows.Forms.DateTimePicker dtporderdate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtLRno;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmbcash;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtremarks;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtorderno;
        private System.Windows.Forms.Label lbllrno;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.TextBox txtchallanno;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.ComboBox cmbOANo;
        private System.Windows.Forms.TextBox txtpendingqty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtrcvdqty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrderqty;
        private System.Windows.Forms.Label lblorder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTax3;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        /// <summary>
        /// Custom list grids from the ObbeNix library, declared here beside the standard
        /// controls so the designer can lay them out with the rest.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtStockQty;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBarCode;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.GroupBox groupBox3;

        /// <summary>
        /// Public working values; nothing in this part gives them defaults, so any reader has to
        /// expect zero or null when they were never set.
        /// </summary>
        public int Introw;
        public long ItemId;
        public string InvType;
        /// <summary>
        /// InvNo is an int, so a number parsed from the invoice number text boxes must fit the int
        /// range or the conversion will fail.
        /// </summary>
        public int InvNo;
        public string InvSuffix;
        public long Challanid;
        /// <summary>
        /// DateTime is a value type, so this field can never be null; an unset date shows up only
        /// as DateTime.MinValue, and code that needs to know whether a date was supplied must
        /// compare against that value.
        /// </summary>
        public DateTime EditChallanDate;
        /// <summary>
        /// Both arrays stay null until assigned, so indexing them or reading Length before then
        /// throws a NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Private, so only members of this form can read or change it.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only on an explicit Dispose call; on the finalizer path
            // it is false, and managed objects such as the components container are left alone.
            // The null check covers a form whose components container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in every case and after the components container, so the base form still
            // disposes its child controls, including the grids and text boxes declared above, even
            // when there is no components container.
            base.Dispose(disposing);
        }
    }
}
