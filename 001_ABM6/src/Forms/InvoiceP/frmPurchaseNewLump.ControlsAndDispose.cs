/*
 * Declares the controls of a purchase entry form: header and footer panels, group boxes for the
 * invoice and work details, a data grid, and item-entry inputs with an Add button. It also holds a
 * few public fields, such as IntRow, GvId, ItemId, GrpId and DesginId, that outside code can read
 * or set. Dispose releases the form's components container before the Form base class cleans up.
 */
using System.Windows.Forms;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewLump : Form
    {
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        /// <summary>
        /// Haste, design and agent inputs use the ObbeNix control type rather than a plain ComboBox
        /// or TextBox.
        /// </summary>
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
        private TextBox txtItemRemarks;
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
        /// <summary>
        /// Customer and item selection use grid-style list controls instead of ObbeNix.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label24;
        private string LogMessage;
        /// <summary>
        /// These fields are public, so any holder of the form instance can read or change them.
        /// </summary>
        public int IntRow;
        public long GvId, ItemId;
        public int GrpId, DesginId;

        /// <summary>
        /// Managed components are released only on an explicit dispose, because disposing is false
        /// when the finalizer calls this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipping the null check would throw when the form has no components container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases, so Form always releases its own resources, even when disposing
            // is false.
            base.Dispose(disposing);
        }
    }
}
