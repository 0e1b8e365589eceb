/*
 * Holds the control references and a few public fields of a Windows Forms purchase entry form, and
 * releases its component container when the form is disposed. The control fields are plain
 * references that stay null until the form's initialization code assigns them. Disposal frees the
 * components container first and then hands off to the base Form.
 */
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form
    {
        #region Controls

        /// <summary>
        /// Control references default to null, so each must be assigned before any handler reads it
        /// or a NullReferenceException follows.
        /// </summary>
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtCity;
        private GroupBox gbWork;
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
        private Label label9;
        private Label label8;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbCashCredit;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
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
        private GroupBox groupBox2;
        private TextBox txtColorId;
        private Label label12;
        private DataGridView dataGridView1;
        private TextBox txtBarCode;
        private Button btnAdd;
        private TextBox txtColor;
        private Label label15;
        private Label label14;
        private Label label16;
        private WeldanoItemListGrid alstItem;
        private ComboBox cmbGroup;
        private TextBox txtRate;
        private Label label22;
        private TextBox txtPcs;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label32;
        private ComboBox cmbSCommtype;
        private Button btnTransaction;
        private Label label30;
        private TextBox txtmtrs;
        private ComboBox cmbPCSMtrs;
        private Label label28;
        private Label label41;
        private TextBox txtTransportDetail;
        private TextBox txtItemName;
        private TextBox txtTotalGST;
        private TextBox txtNetAmt;
        private Label label24;
        private Label label42;
        private TextBox txtigstAmt;
        private Label label44;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label47;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label48;
        private TextBox txtDiscper;
        private Label label49;
        private ObbeNixHSN alstHSNCode;
        private Label label50;
        private TextBox txtGStateCode;
        private Label label25;
        private TextBox txtStrInvNo;
        private Label label33;
        private TextBox txtMRP;
        private TextBox txtItemdesc;
        private Label label7;
        private TextBox txtItemDecPer;
        private Label label29;
        private Label label31;
        private TextBox txtRate1;
        private TextBox txtTransport;
        private DateTimePicker dtpCustRefDate;
        private Label label6;
        private TextBox txtPurchaseInvNo;
        private Label label10;
        private CheckBox chkReverseCharge;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkIsIGST;
        private TextBox txtDesign;
        private Label lblDesign;

        #endregion Controls

        #region Local Variable Decleration

        /// <summary>
        /// It is private and starts as null, so any code that builds or writes a log entry from it
        /// must handle that initial null.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Being public, it can be set from outside the form before the form is shown. It starts at
        /// 0, so reading code cannot tell an unset value from an explicit zero.
        /// </summary>
        public long GvId ;

        /// <summary>
        /// It starts as null rather than as an empty array, so indexing or iterating it before
        /// assignment throws.
        /// </summary>
        public string[] itemType;

        /// <summary>
        /// Like itemType, it is null until assigned, so any lookup of a report name needs the array
        /// to be set first.
        /// </summary>
        public string[] ReportNameInvoice;

        #endregion Local Variable Decleration
        
        /// <summary>
        /// disposing is true for an explicit Dispose call and false when reached from the
        /// finalizer. Other managed objects may only be touched in the first case, so the
        /// components container is released only then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may never have been created, and this null check keeps teardown from
            // throwing in that case.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            // It is called unconditionally and last, so the base Form runs its own cleanup in both
            // the explicit and the finalizer paths after the container is gone.
            base.Dispose(disposing);
        }
    }
}
