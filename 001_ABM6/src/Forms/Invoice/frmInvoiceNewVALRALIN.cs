/*
 * Declares the controls of an invoice-entry Windows Forms window as private fields, along with a
 * private log string, a few public numeric fields and the Dispose override for the form. Most
 * inputs are standard text boxes, combo boxes, date pickers and buttons. The picker and list
 * fields use ObbeNix and Weldano grid types. The public fields start at zero, and any code holding
 * a reference to the form can read or overwrite them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {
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
        /// <summary>
        /// Agent, transport and delivery pickers use the ObbeNix control rather than a
        /// ComboBox, so their selected values are read through that control's API.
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
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        /// <summary>
        /// Same ObbeNix type as the three pickers above, so its selection is also read through that
        /// control's API rather than a ComboBox.
        /// </summary>
        private ObbeNix.ObbeNix alstHaste;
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
        private TextBox txtRate;
        private Label label16;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label20;
        private ComboBox cmbratelist;
        private Label label27;
        /// <summary>
        /// Uses ObbeNixGrid, a different type from the ObbeNix pickers, so its selection API cannot
        /// be assumed to match theirs.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        /// <summary>
        /// Two fields share the WeldanoItemListGrid type; code reading item rows must use the right
        /// one.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid weldanoItemListGrid1;

        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private TextBox txtBox;
        private Label label12;
        private Label label14;
        private ComboBox cmbGodwon;
        private Label label15;
        private TextBox txtCategory;
        private TextBox txtRollNo;
        private Label label36;
        private TextBox txtMeterQty;
        private Label label22;
        private Label label25;
        private Label label26;
        private TextBox txtNetPer;
        private Label label30;
        /// <summary>
        /// Stays null until something assigns it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// IntRow, GrpId and DesginId are int, while GvId and ItemId are long, so ids assigned to
        /// the latter two are not limited to the int range.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        public int GrpId = 0;
        public int DesginId = 0;

        /// <summary>
        /// Stays null unless a component is added to the container, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With disposing true, the container is released first; with false, managed objects are
        /// skipped. The base call runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Without the null check, a form that never created the container would throw
            // NullReferenceException here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
