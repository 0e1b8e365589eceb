#region

using ObbeNix;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        #region Variables

        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;


        #endregion

        #region DisposeMethod

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        #region Member Variables

        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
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
        private ObbeNix.ObbeNix   alstAgent;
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
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtMeterQty;
        private Label label24;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private ComboBox cmbPCSMtrs;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private WeldanoItemListGrid alstItem;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label26;
        private TextBox txtColour;
        private ComboBox cmbTax2;
        private ComboBox cmbTax1;
        private Label label28;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label29;
        private TextBox txtItemRemarks;
        
        #endregion
        #endregion
    }
}
