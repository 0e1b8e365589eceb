/*
 * Declares the private control fields and public working fields of a Windows Forms form declared
 * partial, and overrides Dispose to release its component container. No field has an initializer,
 * so every control, string and array reference starts as null and every numeric field starts at 0.
 * Dispose releases the container only during explicit disposal and always hands off to the base
 * Form's cleanup.
 */
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {

        /// <summary>
        /// Each control field is private and null until assigned; reading a property of one before
        /// it is created throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRemarks;
        /// <summary>
        /// These fields are typed from the ObbeNix namespace rather than System.Windows.Forms, so
        /// their members come from that library, not the framework.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.ComboBox cmbTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private System.Windows.Forms.TextBox txtCustGStateCode;
        private System.Windows.Forms.TextBox txtSuppGStateCode;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button btnAdd;

        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtChartNo;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// With no initializer this is null, not empty, until assigned; string concatenation treats
        /// null as empty, but calling a method on it throws.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// These public mutable fields start at 0 and any code holding a reference to the form can
        /// change them, so the form does not guard their values.
        /// </summary>
        public int ItemTranId;
        public int Introw;
        /// <summary>
        /// GvId, ItemId and GroupId are long while Cid and GrpId are int; copying a long into an
        /// int field needs an explicit cast, which in an unchecked context keeps only the low 32
        /// bits, so 3,000,000,000 would become -1,294,967,296.
        /// </summary>
        public long GvId;
        public long ItemId;
        public long GroupId;
        public int Cid;
        public int GrpId;
        /// <summary>
        /// Both arrays are null until assigned, so indexing or reading Length first throws
        /// NullReferenceException; once assigned, their length is fixed.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;

        /// <summary>
        /// Holds the container for non-control components; it stays null unless assigned, which is
        /// why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: disposing is false when called from the finalizer, where
            // managed objects may already be finalized, and components is null if never assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Sits outside the if so the base Form's cleanup runs on every path, including
            // finalization; skipping it would leave the window handle and child controls
            // undisposed.
            base.Dispose(disposing);
        }

    }
}
