namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.TextBox txtDeliveryBy;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtTaxableAmt;
        private System.Windows.Forms.TextBox txtDiscAmt;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDiscper;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtsgstAmt;
        private System.Windows.Forms.Label lbltaxPer;
        private System.Windows.Forms.TextBox txtcgstAmt;
        private System.Windows.Forms.TextBox txtsgstper;
        private System.Windows.Forms.Label lblVatPer;
        private System.Windows.Forms.TextBox txtcgstper;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtigstAmt;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtIgstPer;
        private System.Windows.Forms.TextBox txtNetAmt;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtTotal1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtTotalGST;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtGStateCode;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnaddnewBatch;
        private System.Windows.Forms.ComboBox cmbbatch;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtstock;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.DateTimePicker dtpExpdate;
        private System.Windows.Forms.TextBox txtptr;
        private System.Windows.Forms.TextBox txtpts;
        private System.Windows.Forms.TextBox txtmrp;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtPacking;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFreeQty;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.TextBox txtStrInvNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtpCreatedOn;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtpatientAddress;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbBank;

        private string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
