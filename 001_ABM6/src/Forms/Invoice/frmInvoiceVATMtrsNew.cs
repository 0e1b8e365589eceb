/*
 * Declares the state and control fields of a Windows Forms form that is split across partial class
 * declarations, together with its Dispose override. Five public numeric fields can be read and
 * assigned from outside the class, while every control is held in a private field. A component
 * container, null by default, is released when the form is disposed, and then the base Form
 * performs its own cleanup.
 */
using ObbeNix;
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsNew : System.Windows.Forms.Form
    {

        /// <summary>
        /// These public fields have no initializer, so each reads 0 until it is assigned; IntRow is
        /// an int and GvId and ItemId are long, so a value beyond the int range, for example
        /// 3000000000, fits only the long fields.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// No initializer, so this stays null rather than empty until assigned, and any code that
        /// reads its length before assignment would throw.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Each control field below starts null, and no control exists until something creates and
        /// assigns it.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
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
        /// <summary>
        /// Agent picker from the ObbeNix library, while customer and items below use its
        /// grid-style variants.
        /// </summary>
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
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// This field's type, ObbeNixGrid, differs from the alstAgent field's ObbeNix type.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// This is the second field of type WeldanoItemListGrid after weldanoItemListGrid1, and the
        /// two are separate references.
        /// </summary>
        private WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Eight combo-box fields are declared across the form, and each is null until it is
        /// assigned.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, Dispose was reached from finalization, where managed
            // objects must not be touched. The null check also covers a form whose container was
            // never created, because the field's default is null.
            if (disposing && components != null)
            {
                // Disposing the container releases each component that was added to it.
                components.Dispose();
            }
            // This runs whether or not the branch above ran, so the base Form always releases its
            // window handle and the child controls it holds.
            base.Dispose(disposing);
        }
    }
}
