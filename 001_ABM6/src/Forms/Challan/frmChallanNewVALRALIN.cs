/*
 * Declares the fields for the controls of a Windows Forms window: combo boxes, text boxes, date
 * pickers, a data grid, ObbeNix list controls, buttons and labels. It also declares a few public
 * numeric fields and overrides Dispose so the component container is released along with the form.
 * No event handlers or data access appear here. Because the class is partial, these fields are
 * assigned and wired up in the other part of the class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;


namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        #region Declaration

        private string LogMessage = "";
        private ComboBox cmbSales;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbContainer;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private ComboBox cmbGroup;
        private Label label16;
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
        private System.Windows.Forms.Label label19;
        private TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private Label label22;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private System.Windows.Forms.Label label24;
        private ComboBox cmbCashCredit;
        private TextBox txtOrderNo;
        private System.Windows.Forms.Label label45;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtBox;
        private TextBox txtCategory;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label36;
        private ComboBox cmbGodwon;
        private TextBox txtMeterQty;
        private System.Windows.Forms.Label label14;
        private ListBox lstCaseNo;
        private TextBox txtPendingQty;
        private System.Windows.Forms.Label label25;
        private TextBox txtPenQty;
        private System.Windows.Forms.Label label20;
        private TextBox txtRollNo;
        private ComboBox cmbUnit;
        private System.Windows.Forms.Label label38;
        /// <summary>
        /// These are public fields, so code outside the form can read or set them directly. Numeric
        /// fields start at zero even without an initializer, so GrpId and DesginId also begin at 0,
        /// the same as the fields that are explicitly set to 0.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        public long InvoiceId = 0;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// This stays null until something assigns a container. Dispose checks for null so that a
        /// form with no container can still be disposed without an exception.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// When disposing is true, the call comes from an explicit Dispose or from closing the
        /// form, and managed resources are released. When it is false, only the base class cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions must hold. The container is disposed only during managed disposal
            // and only when it exists, which avoids touching managed objects from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs on every path so the Form base class always releases its window handle and
            // child controls.
            base.Dispose(disposing);
        }
    }
}
