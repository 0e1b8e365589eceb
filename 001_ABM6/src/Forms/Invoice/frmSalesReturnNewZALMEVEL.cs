/*
 * Declares the controls of a Windows Forms form as private fields: header and footer panels, group
 * boxes, text, combo and check boxes, date pickers, two data grids, several ObbeNix lookup
 * controls, buttons and labels. Public fields for a row index, ids and string arrays sit alongside
 * them for other code to read or set. Dispose releases the components container on an explicit
 * disposal and then always hands over to the base Form.
 */
namespace ABM_6.Forms.Invoice
{
    using System.Windows.Forms;

    public partial class frmSalesReturnNewZALMEVEL : Form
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
        private GroupBox groupBox1;
        private Label lblDesign;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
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
        /// The ObbeNix fields hold party-side lookups (agent, transport, delivery point). Their
        /// values are picked from lists rather than typed in.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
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
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label22;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtDesign;
        private TextBox txtTotal;
        private TextBox txtP;
        private TextBox txtCut;
        private Label label24;
        private ComboBox cmbCashCredit;
        /// <summary>
        /// DataGridView2 and dataGridView1 differ only in letter case; C# treats them as two
        /// separate fields, so code meant for one grid must use its exact name.
        /// </summary>
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label30;
        private TextBox txtmtrs;
        private Label label13;
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label31;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label32;
        /// <summary>
        /// LogMessage is private and has no initializer, so it stays null until some member of the
        /// class sets it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// These public fields can be read or changed by any code holding the form, with no checks;
        /// the numeric ones start at zero and the strings and arrays start as null until assigned,
        /// so readers must handle both.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        public string Originaldup;
        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// The components container is released only when disposing is true, that is on an explicit
        /// Dispose call rather than from the finalizer, where managed objects may already be gone;
        /// base.Dispose runs in both cases so the Form frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose components container was never assigned, which
            // would otherwise throw here during disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
