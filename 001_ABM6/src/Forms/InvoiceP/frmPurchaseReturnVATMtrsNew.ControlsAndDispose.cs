/*
 * Declares the purchase-return form's controls, a few public row and id fields and the dispose
 * override for this partial class. Declaring the controls does not create them, so each control
 * field stays null until something assigns it. The public fields are meant to be read and written
 * by other members of the class or by callers holding the form.
 */
#region USING DIRECTIVES

using System.Windows.Forms;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        #region Window Designer Generated

        #region Declarations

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
        private Label label13;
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
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRecAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label28;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label29;
        private DataGridView DataGridView2;
        private ComboBox cmbPCSMtrs;
        private Label label15;
        private Label label22;
        private Label label17;
        private Label label14;
        private ComboBox cmbGroup;
        private Label label12;
        private TextBox txtItemRemarks;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Button btnAdd;
        private TextBox txtRate;
        private Label label16;
        private Label label24;
        private TextBox txtPcs;


        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Private string that starts as null and stays null until some member of the class assigns
        /// it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Public fields rather than properties, so any caller can read or overwrite these values
        /// directly with no checks. The int fields and the long fields all start at zero until set.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        #endregion

        #region Methods

        /// <summary>
        /// Standard WinForms dispose pattern. It is called with disposing true from Dispose() and
        /// with false from the finalizer path, and the components container is released only in the
        /// first case.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Skipping a null container keeps disposal from throwing when the form never created
            // one.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs on both paths and after the container is released, so the Form base class can
            // free its own handle and child controls.
            base.Dispose(disposing);
        }

        #endregion
    }
}
