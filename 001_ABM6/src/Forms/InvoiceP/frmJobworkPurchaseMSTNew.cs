/*
 * Declares the controls of a Windows Forms window, including text boxes, date pickers, combo
 * boxes, a data grid and several custom list controls, along with a few public numeric fields that
 * other code can read or set. Disposal releases the form's component container before handing off
 * to the base form.
 */
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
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
        /// These custom list controls are typed by the referenced namespace of the same name; their
        /// behaviour is defined there.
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
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private ComboBox cmbPCSMtrs;
        private Label label17;
        private Label label26;
        private TextBox txtNoOfBale;
        private ObbeNix.ObbeNix alstSupp;
        private Label label18;
        private TextBox txtFaint;
        private TextBox txtDamagedPcs;
        private TextBox txtMeterQty;
        private Label label24;
        private Label label27;
        private Label label28;
        private Label label29;
        private ComboBox cmbTDS;
        private Label label30;
        private Label label31;
        private TextBox txtJobID;
        private TextBox txtpymtdays;
        private Label label32;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;

        /// <summary>
        /// The two grid-style list fields use separate custom control types from the other list
        /// fields.
        /// </summary>
        private WeldanoItemListGrid alstItem;
        private ObbeNixGrid alstCustomer;

        private string LogMessage;
        /// <summary>
        /// These public fields start at zero and stay zero until some code assigns them, so readers
        /// should treat zero as "not yet set".
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Follows the standard dispose pattern: a disposing value of true means an explicit
        /// Dispose call, where managed objects may be released; false means finalization, where
        /// they must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Without the null check, a form that never created a component container would throw
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs last so the base form can release its handle and child controls after the
            // container is gone.
            base.Dispose(disposing);
        }
    }
}
