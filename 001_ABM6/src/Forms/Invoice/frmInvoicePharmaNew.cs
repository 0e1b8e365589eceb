/*
 * Declares the controls of an invoice entry form and a few public numeric state fields, and
 * releases the form's component container when the form is disposed. Most controls come in label,
 * text box, combo box and date picker groups, plus one grid and several lookup controls from the
 * ObbeNix library. The five public integer fields start at zero and can be read or written by any
 * code holding a reference to the form. Dispose releases the container before the base Form
 * disposal runs.
 */
using ObbeNix;
using System.Windows.Forms;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
        #region Declaration

        /// <summary>
        /// Every control here is declared without an initializer, so each stays null until
        /// something assigns it; touching a control before that throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// The type name is written as ObbeNix.ObbeNix because a bare ObbeNix inside this namespace
        /// binds to the ObbeNix namespace, not the class of the same name. Namespaces found by
        /// looking up from the global namespace take precedence over types brought in by the using
        /// directive.
        /// </summary>
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtItemRemarks;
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
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// This grid is the only tabular control declared here.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Button btnaddnewBatch;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtFreeQty;
        private System.Windows.Forms.ComboBox cmbbatch;
        private System.Windows.Forms.DateTimePicker dtpExpdate;
        private System.Windows.Forms.TextBox txtNetAt;
        private System.Windows.Forms.TextBox txtptr;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtpts;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtmrp;
        private System.Windows.Forms.Label label15;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.TextBox txtPacking;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtTotalRate1;
        private System.Windows.Forms.Label lbltaxAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtAddTaxper;
        private System.Windows.Forms.TextBox txtAddTaxAmt;
        private System.Windows.Forms.Label lblVatAmt;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtVatPer;
        private System.Windows.Forms.TextBox txtVatAmt;
        private System.Windows.Forms.TextBox txtTotalRate2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox TxtDiscPer;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtTotalRate3;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtorderNo;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button btncreditnote;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Private and unset, so it holds null until assigned.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// These fields are public and default to zero, so any code holding the form can read or
        /// preset them before it is shown. Because they are fields and not properties, nothing runs
        /// when they change.
        /// </summary>
        public int IntRow = 0;
        public long GvId = 0;
        public long ItemId = 0;
        /// <summary>
        /// GrpId and DesginId are int, while GvId and ItemId are long. Copying a long into either
        /// int field needs an explicit cast, and values above int.MaxValue would not fit.
        /// </summary>
        public int GrpId = 0;
        public int DesginId = 0;
        /// <summary>
        /// Written as TextBox and CheckBox through the System.Windows.Forms using directive, so
        /// they are the same types as the fully qualified declarations above.
        /// </summary>
        private TextBox txtstock;
        private CheckBox chkPrintPreview;
        /// <summary>
        /// The customer picker is declared as ObbeNixGrid, while the agent, transport, delivery,
        /// haste and item pickers are ObbeNix. Code written for one type cannot be assumed to
        /// work with the other.
        /// </summary>
        private ObbeNixGrid alstCustomer;
        #endregion

        #region Close/Dispose

        /// <summary>
        /// Standard Form disposal: disposing is true when called through Dispose() and false when
        /// called from a finalizer. Only in the true case is it correct to touch other managed
        /// objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed. The null check stops a NullReferenceException when no
            // container exists, and the disposing check avoids releasing managed objects during
            // finalization, when they may already be collected.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component it holds, once, in a single
                // call.
                components.Dispose();
            }
            // Runs last and on every path, including when disposing is false or components is
            // null. It lets Form release its window handle and dispose its child controls, so
            // skipping it would leak those resources.
            base.Dispose(disposing);
        }

        #endregion
    }
}
