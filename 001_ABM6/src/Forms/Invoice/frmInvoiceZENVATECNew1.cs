/*
 * Declares the controls of a Windows Forms form, a few public number and array fields, and a
 * Dispose override. The controls are text boxes, labels, combo boxes, date pickers, group boxes,
 * panels, buttons, a check box and grids typed from the ObbeNix library, and each field stays null
 * until something assigns it. The public fields start at their defaults, zero for the numbers and
 * null for the arrays. Dispose releases the components container and then hands off to the base
 * form.
 */
namespace ABM_6.Forms.Invoice
{
    using System.Windows.Forms;
    using ObbeNix;

    public partial class frmInvoiceZENVATECNew1 : System.Windows.Forms.Form
    {
        #region Initialization

        /// <summary>
        /// These control fields are only declarations, so reading any of them before a control is
        /// created and assigned yields null.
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
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtDesignNo;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// These list grids come from the ObbeNix library and are declared here with the form's
        /// other controls.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private Label label30;
        private ComboBox cmbComm;
        private TextBox txtTransport;
        private Label label11;
        private TextBox txtBaleNo;
        private Label label20;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label17;
        private Label label18;
        private TextBox txtNoOfBales;
        private Label label19;
        private ObbeNixGrid alstHaste;
        private Label label23;
        private ObbeNixGrid alstAgent;
        private Label label28;
        private Button btnOrde;
        /// <summary>
        /// Starts as null rather than an empty string, so any code that reads it must allow for
        /// null before using it.
        /// </summary>
        private string LogMessage = null;
        #endregion

        #region Properties

        #endregion
        #region FormMethods
        /// <summary>
        /// These public fields can be read or written by any caller, and the numeric ones start at
        /// zero, so zero is what a reader sees until something assigns a value.
        /// </summary>
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Both arrays start null, so code that indexes them must assign or check them first, or it
        /// throws NullReferenceException.
        /// </summary>
        public string[] itemType = null;
        public string[] ReportNameInvoice = null;
        /// <summary>
        /// Follows the standard dispose pattern: disposing is true for an explicit Dispose call and
        /// false from the finalizer, where other managed objects may already be finalized and must
        /// not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers the case where no container was ever created; without it
                // Dispose would throw.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether disposing is true or false, so the base form always releases its own
            // resources, including the window handle.
            base.Dispose(disposing);
        }


        /// <summary>
        /// Public like the fields above, and zero until something assigns it.
        /// </summary>
        public long OldItemId;
        #endregion
        #region Events
        #endregion
        #region Constructor
        #endregion
    }
}
