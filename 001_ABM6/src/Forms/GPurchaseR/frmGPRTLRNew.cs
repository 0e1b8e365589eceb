/*
 * Defines a Windows Forms form as a partial class. Its private fields hold references to its
 * controls, and its public fields carry a few plain values that callers can read or set. Dispose
 * releases the form's component container before handing off to the base Form. No field here has
 * an initializer, so the control references start out null and the public fields start at null or
 * zero until something assigns them.
 */
using ObbeNix;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
		/// <summary>
		/// None of these control fields is initialized at declaration, so each stays null until it
		/// is assigned. Any handler that reads one before then throws a NullReferenceException.
		/// </summary>
		private Button btnSave;
		private Panel pnlHeader;
		private Label lblHeader;
		private GroupBox gbWork;
        private DateTimePicker dtpDate;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label5;
        private Label label4;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private GroupBox groupBox1;
        private Label label25;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbratelist;
        private Label label26;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label BarCode;
        private TextBox txtBarCode;
        private Label label44;
        private TextBox txtSrNo;
        private Label label41;
        private TextBox txtGodown;
        private TextBox txtMrp;
        private Label label14;
        private TextBox txtIPacking;
        private Label label36;
        private TextBox txtRateNetAmt;
        private Label lblLabel;
        private Label label15;
        private Label label47;
        private Label label40;
        private Label label24;
        private WeldanoItemListGrid alstItem;
        private Label label38;
        private Label label21;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private ObbeNixHSN alstHSNCode;
        private TextBox txtGStateCode;
        private Label label2;
        private Label label3;
        private ComboBox cmbComm;
        private TextBox txtpymtdays;
        private Label label43;
        private Label label13;
        private Label label23;
        private TextBox txtAgentComPer;
        private Label label8;
        private Label label10;
        private TextBox txtDisplayName;
        private Label label6;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private Label label9;
        private Label label11;
        private Label label17;
        private Label label18;
        private Label label19;
        private ObbeNixGrid alstHaste;
        private ObbeNixGrid alstAgent;
        private TextBox txtOffer;
        private Label label42;
        private Panel panel1;
        private TextBox txtColor;
        private Label label7;
        private TextBox txtPurchaseInvNo;
        private Label label20;
        private Label label29;
        private Label label28;
        private TextBox txtGRate;
        private TextBox txtWRate;
        private Panel panel2;
        private RadioButton rdTotal;
        private RadioButton rdGSTRate;
        private RadioButton rdRate;
        private Label label48;
        private TextBox txtBarCode1;
        private Label label52;
        private Label label16;
        private TextBox txtGstRate;
        private Label label49;
        private Label label50;
        private TextBox txtCessAmt;
        private TextBox txtCessPer;
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        /// <summary>
        /// Unlike the controls, these fields are public, so any code holding the form instance can
        /// set them directly. The arrays start null and the numbers start at zero, so the form
        /// should not index or look up with them until a caller has filled them in.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        public int IntRow;
        /// <summary>
        /// GvId is the only long among these fields. It can hold values above int.MaxValue
        /// (2,147,483,647), which IntRow, GrpId and DesginId cannot.
        /// </summary>
        public long GvId;
        public int GrpId;
        public int DesginId;
		
		/// <summary>
		/// The disposing flag is true for an explicit Dispose call and false when the finalizer
		/// calls this. Only the true case touches the managed components container, because other
		/// managed objects may already be finalized by then.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check matters because components is only non-null once a container has been
			// created. Without the check, a form that never created one would throw here on
			// dispose.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// This call runs whether disposing is true or false, so the base Form always gets to
			// release its window handle and child controls after the container is gone.
			base.Dispose(disposing);
		}
    }
}
