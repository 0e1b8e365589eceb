/*
 * Declares the controls and fields of a Windows Forms window. The window centres on a DataGridView
 * with filter text boxes, combo boxes, radio buttons, check boxes and action buttons. Dispose
 * releases the component container only on an explicit dispose, then hands off to the base Form.
 * The public fields can be read and set from outside the form, while the private fields stay
 * internal to it.
 */
using System.Windows.Forms;
using ObbeNix;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : System.Windows.Forms.Form
    {
        #region Designer

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnView;
        /// <summary>
        /// The type is fully qualified because the namespace ObbeNix and the type share a name, so
        /// a bare ObbeNix here would resolve to the namespace, not the type.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceagencyList;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnSuppDueList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private System.Windows.Forms.Label lblSupParty;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Button btnUpdateComm;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        /// <summary>
        /// ObbeNixGrid has no clash with a namespace name, so the using ObbeNix directive resolves
        /// it unqualified.
        /// </summary>
        private ObbeNixGrid alstCustomer;
        private ObbeNixGrid alstCustParty;
        private ObbeNixGrid alstSupplier1;
        private ObbeNixGrid alstSupplierParty;
        /// <summary>
        /// From here the short type names resolve through the using System.Windows.Forms directive,
        /// so they name the same control types as the qualified fields above.
        /// </summary>
        private Label label23;
        private Label label22;
        private Button btnPrintNew;
        private TextBox txtSuppCity;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private ComboBox cmbComm;
        private Label label13;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private ComboBox CmbPaidType;
        #endregion


        protected override void Dispose(bool disposing)
        {
            // The disposing test limits managed cleanup to an explicit Dispose call, and the null
            // test covers a form whose container was never created.
            if (disposing && components != null) {
                components.Dispose();
            }
            // This runs on every path so the base Form still releases its window handle and child
            // controls when the container step is skipped.
            base.Dispose(disposing);
        }
        #region Variables

        string LogMessage;
        public long InvoiceId = 0;
        public long GvId = 0;
        /// <summary>
        /// The flag is a string rather than a bool, so any test of it compares text and must match
        /// the exact spelling and case used.
        /// </summary>
        public string UpdateFlag = "false";
        public int UpdateId = 0;
        /// <summary>
        /// Both strings are null until assigned, unlike the numeric fields above, which start at
        /// zero.
        /// </summary>
        public string DataField, DataValue;
        public string strSDate, strEDate;
        /// <summary>
        /// The field is private and null until assigned, so members that use it depend on it being
        /// set first.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;

        /// <summary>
        /// Both arrays have fixed length 20 and start with every slot null, so valid indexes are 0
        /// to 19 and index 20 throws IndexOutOfRangeException.
        /// </summary>
        public string[] itemType = new string[20];
        public string[] ReportNameInvoice = new string[20];
        #endregion
    }
}
