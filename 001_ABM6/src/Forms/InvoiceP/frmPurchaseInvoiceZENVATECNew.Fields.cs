// The controls and fields no piece of frmPurchaseInvoiceZENVATECNew declares, as frmPurchaseInvoiceNewForLornelio.cs
// declares them, with the agent, haste and transport lists, design and supplier reference its pieces use.
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtPaymtDays;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtpLRDate;
        private System.Windows.Forms.DateTimePicker dtpOADate;
        private System.Windows.Forms.DateTimePicker dtpGPDate;
        private System.Windows.Forms.DateTimePicker dtporderdate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtfromtype;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtLRno;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// The loaders set "Cash Sale" only when the stored value is exactly "Cash". Any other
        /// value shows "Credit Sale".
        /// </summary>
        private System.Windows.Forms.ComboBox cmbcash;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.TextBox txtdocthrough;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtBoxNo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtremarks;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtorderno;
        private System.Windows.Forms.Label lbllrno;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Item rows start at index 1, and column 10 holds "I" for each of them. Column 1 holds the
        /// customer id, 28 the pieces, 34 the rate, 35 the amount, and 36 a check that is true only
        /// when Extra1 is "T". After FillSetChargesAndTotalNew, the last row carries the totals.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.TextBox txtchallanno;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtPymtterms;
        private System.Windows.Forms.DateTimePicker dtpPymtDueDate;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        /// <summary>
        /// The loaders select an entry by matching its AmisysItem Value to the stored sales account
        /// id. If nothing matches, the text stays unchanged.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.TextBox txtP;
        /// <summary>
        /// For a direct invoice, this is read from column 35 of the last grid row.
        /// Fill_ControlsWithData instead overwrites it with the saved bill amount after
        /// recalculating charges.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// Entries are AmisysItem objects, and a saved challan id is matched against Value as text.
        /// "----" with Value 0 means no gate pass. A direct invoice puts its single entry here from
        /// Remarks3.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbGpNo;
        /// <summary>
        /// A stored order id is matched against each AmisysItem Value. "----" means no order, and
        /// only when both this and the gate-pass combo show "----" are the item and group pickers
        /// enabled.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOANo;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Ordered minus received, with an empty box counted as 0. For example, 10 ordered and 4
        /// received gives 6.
        /// </summary>
        private System.Windows.Forms.TextBox txtpendingqty;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtrcvdqty;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Takes grid column 19 when a gate pass is selected, otherwise column 17. An empty cell
        /// leaves the earlier text here.
        /// </summary>
        private System.Windows.Forms.TextBox txtOrderqty;
        private System.Windows.Forms.Label lblorder;
        private System.Windows.Forms.Label lblgp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTax3;
        private System.Windows.Forms.Label lblRcvd;
        /// <summary>
        /// Made visible, together with lblRcvd, only when the received amount is above 0. The
        /// loaders never hide it again.
        /// </summary>
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private ObbeNix.WeldanoItemListGrid alstItem;
        /// <summary>
        /// Its SelId is written into column 1 of every item row. It is disabled when the invoice
        /// has an order id above 0 or a challan id other than "0".
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtSuppRefNo;
        #region Variable Declaration
        /// <summary>
        /// Index of the grid row last copied into the item editing fields.
        /// </summary>
        public int Introw;
        public long ItemId;
        public string InvType;
        public int InvNo;
        /// <summary>
        /// InvType, InvNo and InvSuffix are copied from the prefix, number and suffix boxes after a
        /// load. InvNo uses int.Parse, so a non-numeric number throws into the catch.
        /// </summary>
        public string InvSuffix;
        /// <summary>
        /// Set only when stored challan ids are non-empty. The value is parsed as one long and
        /// copied to EDITGpId.
        /// </summary>
        public long Challanid;        
        /// <summary>
        /// Keeps the challan date as loaded, apart from later edits to dtpChallanDate.
        /// </summary>
        public DateTime EditChallanDate;
        /// <summary>
        /// Each catch block builds this from the form name, method name, message and source. It is
        /// then shown and written to the exception log.
        /// </summary>
        private string LogMessage;
        #endregion

        /// <summary>
        /// components is released only when disposing is true, and the base Dispose runs in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
