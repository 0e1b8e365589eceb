/*
 * Declares the controls of a Windows Forms entry form as private fields, along with a few public
 * id and row fields. It also overrides Dispose so that the form's component container is released
 * together with the form. The fields hold only references. Text boxes, combo boxes, date pickers,
 * a data grid and several pickers from the ObbeNix namespace make up the form's input surface.
 * Dispose is the one method and does not read any of these fields.
 */
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : Form
    {
        #region Controls
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        /// <summary>
        /// dtpDate, dtpLrDate and dtpOrderDate are three separate date pickers, so each date the
        /// form records comes from its own control rather than from a shared one.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpDate;
        /// <summary>
        /// alstDelivery, alstItem, alstAgent, alstDriver, alstBags and alstTransport all share the
        /// ObbeNix.ObbeNix type rather than a System.Windows.Forms control type, so they may not
        /// expose standard TextBox or ComboBox members.
        /// </summary>
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBagsItem;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private ObbeNix.ObbeNix alstItem;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// dataGridView1 is the only grid control declared in this form.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDriverName;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtlrno;
        private System.Windows.Forms.TextBox txtChallanNo;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.TextBox txtTermsOfPayment;
        private ObbeNix.ObbeNix alstDriver;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label19;
        private ObbeNix.ObbeNix alstBags;
        private ObbeNix.ObbeNix alstTransport;
        private System.Windows.Forms.TextBox txtitemremarks2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbstck;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtFormNo;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtItemRemarks;
        /// <summary>
        /// alstCustomer is an ObbeNixGrid, not an ObbeNix like the other pickers, so code
        /// written for those pickers does not apply to it unchanged.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        #endregion

        #region Variables
        /// <summary>
        /// IntRow is public and starts at 0. GvId, ItemId, GrpId and DesginId below have no
        /// initialiser, so they also start at 0 until something assigns them.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// LogMessage is private and initialised at declaration, so it is not null when the form is
        /// constructed.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// GvId and ItemId are long while GrpId and DesginId are int, so an ItemId value larger
        /// than int.MaxValue cannot be copied into GrpId without an explicit cast.
        /// </summary>
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        #endregion

        /// <summary>
        /// Dispose(bool) follows the standard .NET dispose pattern: disposing is true when called
        /// through Dispose() and false when called from a finalizer. Only in the true case is it
        /// valid to touch other managed objects such as the component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips the call when no component container was ever assigned. Without
            // it, Dispose would throw a NullReferenceException for a form that has no such
            // container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs in every case, whether disposing is true or false and whether
            // components is null or not. This lets Form release its own window handle and child
            // controls after the container has been handled.
            base.Dispose(disposing);
        }
    }
}
