/*
 * Declares the controls of a Windows Forms data-entry form as private fields: header and footer
 * panels, save and cancel buttons, text boxes, date pickers, combo boxes, a DataGridView and
 * several ObbeNix list controls. It also holds a few public numeric fields and disposes the form's
 * component container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVATMtrsNew : Form
    {
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private Label label13;
        private ObbeNix.ObbeNix alstDesign;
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
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label28;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label29;
        private GroupBox groupBox2;
        private ComboBox cmbPCSMtrs;
        private DataGridView dataGridView1;
        private Label label15;
        private Label label22;
        private Label label17;
        private Label label14;
        private TextBox txtCut;
        private ComboBox cmbGroup;
        private Label label11;
        private TextBox txtItemRemarks;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Button btnAdd;
        private TextBox txtRate;
        private Label label12;
        private Label label16;
        private TextBox txtPcs;

        string LogMessage;
        /// <summary>
        /// Public fields start at zero, and any code holding a reference to the form can read or
        /// overwrite them. GvId and ItemId are 64-bit; the others are 32-bit int.
        /// </summary>
        public int IntRow = 0;
        public Int64 GvId = 0;
        public Int64 ItemId = 0;
        public int GrpId = 0;
        public int DesginId = 0;

        /// <summary>
        /// Nothing here assigns this container, so it stays null until other code sets it. Dispose
        /// checks for that null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Releases the container only when disposing is true, meaning an explicit Dispose call
        /// rather than finalization. It always ends by calling Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions must hold: when disposing is false or components is null, nothing is
            // released here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs last in every case, so Form releases its window handle and child controls after
            // the container has been disposed.
            base.Dispose(disposing);
        }
    }
}
