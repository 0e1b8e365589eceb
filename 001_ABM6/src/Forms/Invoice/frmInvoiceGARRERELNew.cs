/*
 * Holds a Windows Forms form's state: private references to its text boxes, combo boxes, date
 * pickers, buttons, group boxes, panels, labels, a data grid and several ObbeNix, ObbeNixGrid and
 * WeldanoItemListGrid controls, plus a few public numeric values and a message string. The class
 * is partial, and nothing here creates or arranges these controls. The Dispose override releases
 * the form's component container before the base Form cleans up.
 */
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELNew : Form
    {
        #region Variables...

        /// <summary>
        /// Each control field starts as null and stays null until something assigns it, so code
        /// that reads a field before the controls are built gets a NullReferenceException.
        /// </summary>
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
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
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtCut;
        private TextBox txtDesign;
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
        private Label label20;
        private ComboBox cmbratelist;
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private Label label27;
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label30;
        private ComboBox cmbComm;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private TextBox txtLotNo;
        private Label label31;
        /// <summary>
        /// Holds a message string that starts as null, so any code reading it before an assignment
        /// must allow for null.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// These public fields start at zero and can be read or changed by code outside the form;
        /// GvId is a long, while the other three are ints.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public int GrpId = 0;
        public int DesginId = 0;

        #endregion

        /// <summary>
        /// Dispose(true) means managed resources are being released, so the component container is
        /// disposed only on that path. The null check covers a form whose container was never
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whether disposing is true or false, so Form always releases its
            // own resources.
            base.Dispose(disposing);
        }
    }
}
