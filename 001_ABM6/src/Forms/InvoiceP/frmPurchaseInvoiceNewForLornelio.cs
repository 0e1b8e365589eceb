/*
 * Declares the controls of a purchase invoice entry form together with a few public fields, and
 * overrides disposal so the form's component container is released with it. The controls fall into
 * a header and footer panel, group boxes for header data and item entry, a data grid, and two
 * ObbeNix picker controls. The public fields can be set by any code holding the form instance
 * before or after it is shown. Dispose is the only method and needs no call order beyond the
 * standard Windows Forms disposal.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Save and Cancel buttons; they do nothing on their own until handlers are attached to
        /// their Click events.
        /// </summary>
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtPaymtDays;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpLRDate;
        private System.Windows.Forms.DateTimePicker dtpOADate;
        private System.Windows.Forms.DateTimePicker dtpGPDate;
        private System.Windows.Forms.DateTimePicker dtporderdate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtfromtype;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtLRno;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmbcash;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.TextBox txtdocthrough;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtBoxNo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label43;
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
        /// <summary>
        /// Grid control inside groupBox2; its columns and rows are not defined by any code here.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.TextBox txtchallanno;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtPymtterms;
        private System.Windows.Forms.DateTimePicker dtpPymtDueDate;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label52;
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
        private System.Windows.Forms.ComboBox cmbGpNo;
        private System.Windows.Forms.ComboBox cmbOANo;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtpendingqty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtrcvdqty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtOrderqty;
        private System.Windows.Forms.Label lblorder;
        private System.Windows.Forms.Label lblgp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTax3;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        /// <summary>
        /// A plain check box whose Checked state starts false unless set elsewhere.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPrintPreview;
        /// <summary>
        /// ObbeNix control types used as item and supplier pickers; their behaviour lives in
        /// that library, not in this form.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstCustomer;        
        #region Variable Declaration
        /// <summary>
        /// These public fields carry no initializers, so until assigned, the numeric ones read 0,
        /// the strings read null and EditChallanDate reads DateTime.MinValue. Code that reads them
        /// must handle those defaults.
        /// </summary>
        public int Introw;
        public long ItemId;
        public string InvType;
        public int InvNo;
        public string InvSuffix;
        /// <summary>
        /// Challanid is a long, so any value assigned here must fit 64 bits; a zero value is
        /// indistinguishable from never having been set.
        /// </summary>
        public long Challanid;        
        public DateTime EditChallanDate;
        /// <summary>
        /// Private, so only code inside this class can set or read it; it stays null until
        /// assigned.
        /// </summary>
        private string LogMessage;
        #endregion
        /// <summary>
        /// Component container for non-visual components; it is null unless something assigns it,
        /// which is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false from
        /// the finalizer, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed, because on the finalizer path components may already be
            // finalized, and without the null check a form that never created a container would
            // throw here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths so Form can release its window handle and child controls;
            // skipping it would leak those resources.
            base.Dispose(disposing);
        }
    }
}
