/*
 * Declares the fields of a Windows Forms form: references to its text boxes, combo boxes, date
 * pickers, check boxes, grids and list controls from the ObbeNix and Weldano libraries, plus a few
 * public values and a fixed list of report names. The fields only hold references, and creating
 * and placing the controls is left to the other parts of the partial class. The Dispose override
 * releases the components container before handing off to the base form, so anything registered in
 * that container is freed together with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtCity;
        private GroupBox gbWork;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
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
        /// <summary>
        /// The type is written as ObbeNix.ObbeNix because the ObbeNix namespace is imported, so the
        /// bare name ObbeNix would refer to the namespace rather than to the class of the same
        /// name.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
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
        private Panel pnlFooter;
        private GroupBox gbMain;
        private Label label21;
        private TextBox txtDeliveryAt;
        private CheckBox chkPrintPreview;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbCashCredit;
        private Label label25;
        private TextBox txtMtrs;
        private TextBox txtColor;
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
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private Label label30;
        private ComboBox cmbComm;
        private TextBox txtTransport;
        private Label label11;
        private TextBox txtReportNo;
        private Label label17;
        private TextBox txtJobNo;
        private Label label18;
        private Label label1121;
        private TextBox txtLotNo;
        private WeldanoItemListGrid alstQuality;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label20;
        private Panel panel2;
        private CheckBox chkdetailsummory;
        private CheckBox chkItemwise;
        private Label label39;
        private TextBox txtTotal1;
        private TextBox txtTotalGST;
        private TextBox txtNetAmt;
        private Label label33;
        private Label label23;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private ObbeNixHSN alstHSNCode;
        private Label label32;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private TextBox txtGStateCode;
        private Label label52;
        private ComboBox cmbRegisterd;
        private TextBox txtStrInvNo;
        private string LogMessage;
        /// <summary>
        /// These four public fields start at zero, so any code reading them before it assigns them
        /// gets 0.
        /// </summary>
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Starts as an empty array rather than null, so reading Length gives 0 and a foreach over
        /// it does nothing until it is replaced.
        /// </summary>
        public string[] itemType = new string[] { };
        /// <summary>
        /// Holds five names in a fixed order. Because the array is public and mutable, other code
        /// can read or overwrite entries by index.
        /// </summary>
        public string[] ReportNameInvoice = new string[] { "Invoice A4", "GST Invoice", "Invoice Humm", "Sample Trader Invoice", "Invoice A4( without tax)" };
        /// <summary>
        /// Stays null unless it is assigned elsewhere, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// disposing is true when called through Dispose() and false when called from the
        /// finalizer, where other managed objects may already be finalized and must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed: the container is only disposed on an explicit dispose,
            // and only if it was ever created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on every path, including when components is null, so the base form still
            // releases its window handle and child controls.
            base.Dispose(disposing);
        }
    }
}
