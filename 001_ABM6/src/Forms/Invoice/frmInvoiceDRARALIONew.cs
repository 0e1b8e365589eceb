/*
 * Declares the controls of a Windows Forms invoice entry window and a few public state values, and
 * releases the form's component container on disposal. The fields cover header details such as
 * invoice number, prefix and suffix, three dates, challan and LR numbers, and remarks. They also
 * cover transport and delivery choices, bale counts, item line inputs with an add button and a
 * grid, and totals, received amount and agent commission. All control fields are private, so other
 * code can only reach the four public numeric fields.
 */
using Weldano;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM_6.Properties;

#region "Imports"
using Excel = Microsoft.Office.Interop.Excel;
#endregion


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        /// <summary>
        /// There are three separate date pickers, for the challan, the LR and the main date, each
        /// paired with a number box declared below; keep each picker tied to its matching box when
        /// moving fields.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        /// <summary>
        /// Two distinct invoice number text boxes exist, txtInvNo and txtInvoiceNo, so code that
        /// reads the invoice number must pick the right one rather than assume a single field.
        /// </summary>
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// Transport and delivery use the plain ObbeNix type. Each one also has a text box and a
        /// button declared below.
        /// </summary>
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
        /// <summary>
        /// The bale count and bale number are separate text boxes; a third bale box,
        /// txtTrnasBaleNo, sits in the item group further down and keeps its spelling as declared.
        /// </summary>
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtCut;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label20;
        private ComboBox cmbratelist;
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private Label label27;
        /// <summary>
        /// The customer, agent and broker pickers are ObbeNixGrid, while the item pickers are
        /// WeldanoItemListGrid. These are two different list types, so they cannot be swapped
        /// without changing the declared type.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        /// <summary>
        /// Received amount is held as free text in a TextBox, so any arithmetic on it needs parsing
        /// that copes with empty or non-numeric input.
        /// </summary>
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label30;
        private ComboBox cmbComm;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;

        string LogMessage = string.Empty;
        /// <summary>
        /// These four public fields start at zero and can be read or written by any code holding a
        /// reference to the form; GvId is 64-bit while the others are 32-bit int, so values passed
        /// between them can overflow if narrowed.
        /// </summary>
        public int IntRow = 0;
        public Int64 GvId = 0;
        public int GrpId = 0;
        public int DesginId = 0;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not during
            // finalization, and the null check skips forms that never created a component
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in every case, so the form's handle and child controls are still
            // released when the condition above is false; leaving it out would leak them.
            base.Dispose(disposing);
        }

        #endregion
    }
}
