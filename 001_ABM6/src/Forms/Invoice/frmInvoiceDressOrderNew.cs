/*
 * Holds the fields for the controls of a Windows Forms invoice entry form for dress orders,
 * covering header, item entry, totals and footer, plus a few public integer fields and the form's
 * disposal. Dispose releases the components container only on an explicit dispose, then always
 * hands off to the base Form disposal.
 */
using System.Windows.Forms;
using ObbeNix;
using Newtonsoft.Json;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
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
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label20;
        /// <summary>
        /// cmbratelist and cmbPCSMtrs are separate combo boxes; each is its own control instance.
        /// </summary>
        private ComboBox cmbratelist;
        private ComboBox cmbPCSMtrs;
        private Label label26;
        private Label label27;
        /// <summary>
        /// Three list grids and two item list grids are separate instances. The item grids alstItem
        /// and weldanoItemListGrid1 share a type but are distinct controls.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private TextBox txtPackedby;
        private Label label31;
        private TextBox txtDeliveryBy;
        private Label label17;
        private CheckBox ChkWithAddress;
        private Button btnOrder;
        private TextBox txtCity;

        /// <summary>
        /// Private and unset by any code in this class, so it stays null until something assigns
        /// it.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// IntRow, GrpId and DesginId are public, so code outside the form can set or read them;
        /// each starts at 0 until assigned.
        /// </summary>
        public int IntRow;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is skipped when null, which avoids a NullReferenceException. The
            // disposing check keeps managed objects from being touched on the finalizer path,
            // where they may already have been finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs whether disposing is true or false, so the base Form still releases its
            // window handle and, on an explicit dispose, its child controls. Leaving it out would
            // leak those resources.
            base.Dispose(disposing);
        }
    }

}
