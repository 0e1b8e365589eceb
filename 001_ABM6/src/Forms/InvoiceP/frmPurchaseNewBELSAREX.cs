/*
 * Declares the controls of a Windows Forms dialog as private fields, along with a few public
 * numeric fields and a disposal override: text boxes, date pickers and combo boxes for header
 * entry, a data grid fed through an item row with an add button, and a footer with save, cancel
 * and a print-preview check box. Dispose releases the form's component container before handing
 * off to the base Form.
 */
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
        private ObbeNix.ObbeNix alstDesign;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtMeterQty;
        private Label label24;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private ComboBox cmbPCSMtrs;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label26;
        private TextBox txtColour;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label28;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label29;
        private TextBox txtItemRemarks;

        private string LogMessage;
        /// <summary>
        /// These public fields start at zero and can be read or assigned by any code that holds a
        /// reference to the form.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0, DesginId = 0;

        /// <summary>
        /// This follows the standard Dispose(bool) pattern: disposing is true for an explicit
        /// Dispose call and false on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is touched only when disposing is true, because on the finalizer path
            // other managed objects may already have been finalized. The null check covers a
            // container that was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called unconditionally so the base Form still releases its own window handle and
            // child controls in both cases.
            base.Dispose(disposing);
        }
    }
}
