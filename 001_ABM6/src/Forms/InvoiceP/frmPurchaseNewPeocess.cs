/*
 * Holds the state and the controls of a Windows Forms form: public fields for a grid row index and
 * its related ids, private references to the form's text boxes, combo boxes, date pickers, grids,
 * labels and ObbeNix lists, and a Dispose override. The public fields can be read or set by any
 * code that holds the form. Dispose releases the components container before handing off to the
 * base Form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewPeocess : Form
    {
        #region "Variable "

        #region "Grid"
        /// <summary>
        /// Public fields rather than properties, so callers assign them directly; IntRow is an int
        /// while GvId and ItemId are long, so the ids can exceed the int range.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        #endregion

        #endregion
        #region [Component Intitalize]
        private GroupBox gbMain;
        /// <summary>
        /// May stay null; Dispose checks for that before releasing it.
        /// </summary>
        private IContainer components;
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

        /// <summary>
        /// Starts as null and stays so until some code assigns it.
        /// </summary>
        private string LogMessage;
        #endregion
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtMeterQty;
        private Label label24;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private ComboBox cmbPCSMtrs;
        private Label label31;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label30;
        private ComboBox cmbUnit;

        /// <summary>
        /// A true disposing value means an explicit Dispose call, so managed components are
        /// released; a false value skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Without this null check, disposing a form whose container was never created would
            // throw a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so the base Form still releases its own resources.
            base.Dispose(disposing);
        }
    }
}
