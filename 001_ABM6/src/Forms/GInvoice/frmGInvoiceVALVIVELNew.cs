/*
 * Declares part of a Windows Forms invoice entry form. Its private fields hold the form's
 * controls: header and footer panels, group boxes, a grid, and text boxes for bale, design, rate,
 * discount, GST and net amounts. It also holds ObbeNix pickers for customer, item, HSN, transport,
 * delivery, agent and haste. Five public fields carry row and id values that other code can read
 * or set on an instance, and the Dispose override releases the components container before handing
 * disposal to the base Form.
 */
using ObbeNix;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        /// <summary>
        /// txtInvNo, txtInvoiceNo and txtStrInvNo are three distinct text boxes, so writing an
        /// invoice number into one leaves the other two unchanged.
        /// </summary>
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        /// <summary>
        /// This ObbeNix field is a separate control from the ObbeNixGrid field alstTransport
        /// below. Code aimed at one does not affect the other.
        /// </summary>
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
        /// <summary>
        /// txtBaleNo and txtTrnasBaleNo are separate controls, so a bale number entered in one is
        /// not reflected in the other.
        /// </summary>
        private TextBox txtBaleNo;
        private Label label18;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        /// <summary>
        /// txtTotal and txtTotal1 are separate text boxes, and each has to be filled or read on its
        /// own.
        /// </summary>
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtMtrs;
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
        /// <summary>
        /// The customer, item and HSN pickers use the grid-style ObbeNix types, not the plain
        /// ObbeNix used for transport, delivery, agent and haste.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        /// <summary>
        /// amisysItemListGrid1 and alstItem share the WeldanoItemListGrid type but are two distinct
        /// instances, so settings applied to one do not carry over to the other.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txtRcvdAmt;
        private Label lblRcvd;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label30;
        private ComboBox cmbUnit;
        private Panel panel1;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label21;
        private Label label39;
        private TextBox txtTotal1;
        private ObbeNixHSN alstHSNCode;
        
        private Label label32;
        private TextBox txtTotalGST;
        private TextBox txtNetAmt;
        private Label label33;
        private Label label24;
        /// <summary>
        /// The IGST boxes and the CGST and SGST boxes each have their own percentage and amount
        /// fields, and nothing in these declarations ties their values together.
        /// </summary>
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
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstHaste;
        private TextBox txtGStateCode;
        private Label label52;
        private ComboBox cmbRegisterd;
        private TextBox txtStrInvNo;
        private Label label40;
        private Label label38;
        private ObbeNix.ObbeNixGrid alstTransport;
        private Label label41;
        /// <summary>
        /// As an uninitialised string field it starts as null, so any code that reads it before an
        /// assignment has to allow for null.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// These public fields start at zero until something assigns them, so zero cannot be told
        /// apart from an unset value. Other code can reach them by these exact names, including
        /// DesginId, so renaming one means updating every reference.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// disposing is true when Dispose is called explicitly and false when it runs from the
        /// finalizer. Only in the first case may other managed objects, such as the components
        /// container, be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips the container when none was created, so disposing the form does
            // not throw a NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This call sits outside the if, so the base Form releases its window handle and child
            // controls on both the explicit and the finalizer path.
            base.Dispose(disposing);
        }
    }
}
