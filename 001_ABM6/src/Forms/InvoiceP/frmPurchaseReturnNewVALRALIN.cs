/*
 * Declares a Windows Forms form as a partial class, holding fields for its controls: group boxes,
 * labels, text boxes, date pickers, combo boxes, buttons, a check box, two data grids, a list box,
 * panels and three controls from the ObbeNix library. It also has public fields that code holding
 * the form can read or assign, and a Dispose override that frees the form's component container
 * before the base Form cleans itself up.
 */
using ObbeNix;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtRecAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbGodwon;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.TextBox txtRollNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListBox lstCaseNo;
        private System.Windows.Forms.TextBox txtPenQty;
        private System.Windows.Forms.TextBox txtPendingQty;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel pnlFooter;

        private string LogMessage;
        /// <summary>
        /// These public fields start at their default values (0 for the numbers) until some code
        /// assigns them, so a reader of the form should not treat 0 as a chosen row or id unless it
        /// was set.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Both arrays are null until assigned, so indexing or enumerating them before assignment
        /// throws a NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Container for components that are not controls; it can remain null when none are added,
        /// which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call and false when
        /// run from a finalizer, where other managed objects may already be finalized and must not
        /// be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: managed components are released only on an explicit dispose,
            // and the null test avoids an exception when no container was ever created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in every case so the base Form releases its window handle and disposes the
            // controls in its Controls collection, which the component container does not cover.
            base.Dispose(disposing);
        }
    }
}
