/*
 * Declares the references this form uses for its controls: header and footer panels, invoice,
 * challan and LR number boxes and dates, item, batch, quantity, rate and tax entry boxes, running
 * total boxes, a data grid and the save and cancel buttons. It also declares public row and id
 * fields that callers can set, and overrides Dispose. Disposal releases the form's components
 * container first and then hands off to the base Form.
 */
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbContainer;
        private Label label23;
        private ComboBox cmbSales;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private TextBox txtCity;
        private TextBox txtid;
        private TextBox txtTranRemarks;
        private Label label17;
        private GroupBox groupBox2;
        private TextBox txtItemRemarks;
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
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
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
        private ComboBox cmbtaxtype;
        private Label label13;
        private Label label24;
        private ComboBox cmbInvType;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private TextBox txtP;
        private TextBox txtTotal;
        private Label label14;
        /// <summary>
        /// dataGridView1 is the only grid control among these fields, so any per-row display of
        /// entered items has to go through it or through alstCustomer.
        /// </summary>
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label33;
        private Label label28;
        private Button btnaddnewBatch;
        private Label label32;
        private Label label27;
        private Label label31;
        private Label label25;
        private Label label30;
        private Label label29;
        private TextBox txtFreeQty;
        private ComboBox cmbbatch;
        private DateTimePicker dtpExpdate;
        private TextBox txtNetAt;
        private TextBox txtptr;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtpts;
        private TextBox txtQty;
        private TextBox txtmrp;
        private Label label15;
        private ObbeNix.ObbeNix alstItem;
        private TextBox txtPacking;
        private Label label22;
        private Button btnDeliveryAt;
        private Label label12;
        private Button btnAdd;
        private ComboBox cmbGroup;
        /// <summary>
        /// txtTotalRate1, txtTotalRate2 and txtTotalRate3 are three separate TextBox controls, with
        /// the additional tax, VAT and discount boxes declared between them. Their order here has
        /// no effect on how any value is computed.
        /// </summary>
        private TextBox txtTotalRate1;
        private Label label36;
        private Label label37;
        private TextBox txtAddTaxper;
        private TextBox txtAddTaxAmt;
        private Label lblVatAmt;
        private Label lblVatPer;
        private TextBox txtVatPer;
        private TextBox txtVatAmt;
        private TextBox txtTotalRate2;
        private Label label26;
        private Label label20;
        private TextBox TxtDiscPer;
        private TextBox txtDiscAmt;
        private Label label39;
        private Label label38;
        private TextBox txtTotalRate3;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtPurchaseNo;
        private Label label11;
        private Label label34;
        private TextBox txtstock;
        private CheckBox chkPrintPreview;
        /// <summary>
        /// alstCustomer is a ObbeNixGrid, unlike the ObbeNix fields used for agent,
        /// transport, delivery and item, so it is not interchangeable with them.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        /// <summary>
        /// LogMessage is private and is set only inside the form.
        /// </summary>
        /// <summary>
        /// These public fields can be set from outside the form, so any code that reads them must
        /// allow for values changed by callers.
        /// </summary>
        public int IntRow;
        /// <summary>
        /// GvId and ItemId are long, while IntRow, GrpId and DesginId are int. A 64-bit value
        /// therefore has to be known to fit in the int range before it is stored in one of the int
        /// fields, or an unchecked cast will wrap it.
        /// </summary>
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// The disposing flag is true on an explicit Dispose call and false when the finalizer
        /// runs. Managed components are released only in the first case, because during
        /// finalization they may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form that never created a components container. Without it,
            // Dispose would throw a NullReferenceException in that case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs whether or not components was null or disposing was false, so
            // Form always gets the chance to release its window handle and child controls.
            base.Dispose(disposing);
        }
    }
}
