/*
 * Declares the controls of an invoice entry form, a few public and private state fields, and the
 * form's Dispose override. The fields are members of a partial class, so every part of the same
 * class shares them. Dispose releases the shared components container before handing off to the
 * base Form. Any new disposable member added to the class should be released there, before the
 * base call.
 */
using System.Windows.Forms;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.TextBox txteditOrderId;
        private System.Windows.Forms.Label lblHeader;
        /// <summary>
        /// ObbeNix controls are lookup pickers; alstCustomer and alstItem use the grid
        /// variants of the same family.
        /// </summary>
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label13;
        private ObbeNix.ObbeNix alstDesign;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtOrefNo;
        private System.Windows.Forms.Button btnOrde;
        private System.Windows.Forms.CheckBox chkDirectDyeingsale;
        private System.Windows.Forms.Label label28;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbSize;
        private System.Windows.Forms.Label lblDelivery;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Label label26;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbMain;

        #region DECLARATION
        /// <summary>
        /// Any code holding the form instance can read and write these public fields, and their
        /// values last for the form's lifetime. IntRow, GvId and GvEditId start at 0 explicitly.
        /// ItemId, GrpId and DesginId get the field default, which is also 0.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// LogMessage is private and has no initializer, so it is null until something assigns it.
        /// </summary>
        string LogMessage;
        public long GvId = 0;
        /// <summary>
        /// ItemId is a long like GvId and GvEditId, while IntRow, GrpId and DesginId are ints.
        /// Copying a long value into one of the int fields needs an explicit cast and can truncate,
        /// but an int widens to long implicitly.
        /// </summary>
        public long ItemId;
        public long GvEditId = 0;
        public int GrpId;
        public int DesginId;
        #endregion

        /// <summary>
        /// This follows the standard Dispose pattern. disposing is true when the call comes from
        /// Dispose() and false on the finalizer path, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form that never created its components container. In that
            // case disposal is skipped instead of throwing a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs on both paths and comes last, so the Form releases its own window
            // handle and child controls after the container. Leaving it out would leak the handle
            // and skip the base cleanup.
            base.Dispose(disposing);
        }
    }
}
