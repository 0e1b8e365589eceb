/*
 * Declares one part of a partial Windows Forms window class: references to its controls (combo
 * boxes, buttons, text boxes, date pickers, grids, panels, group boxes, labels and a check box),
 * the designer's component container, a Dispose override and a set of public fields holding ids, a
 * row number and two string arrays. Dispose releases the container first and then hands off to the
 * base Form. The public fields let other code read or set values directly on an instance. The
 * declarations create no instances, so every control field holds null until something assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using ABM6_Utilites;
using LorraTor;
using ABM6_Reports;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each control field starts as null, so touching one before it is assigned an instance
        /// throws NullReferenceException.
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
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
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
        /// These two use grid types, while alstAgent, alstTrasport, alstDelivery and alstHaste use
        /// the plain ObbeNix type.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtRemarks2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.Label label17;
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
            // The container is released only on an explicit Dispose call (disposing is true), not
            // during finalization, when other managed objects may already be gone. The null test
            // covers a form whose container was never created, since the field starts as null.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component that was added to it.
                components.Dispose();
            }
            // Runs on both paths, so the base Form always releases its own resources, whether or
            // not the container was disposed above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts as null until assigned.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// These public fields are not initialised here, so the numeric ones read as 0 until set,
        /// and any caller must assign the values it needs before relying on them.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Both arrays start as null, so indexing or reading Length before assignment throws
        /// NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
    }
}
