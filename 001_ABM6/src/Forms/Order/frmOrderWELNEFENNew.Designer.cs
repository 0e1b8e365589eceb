using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.Order {
    partial class frmOrderWELNEFENNew : System.Windows.Forms.Form {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;

        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtRemarks;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtDisc;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtEdays;
        private System.Windows.Forms.TextBox txtSdays;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtBales;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cmbTypeDis;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.TextBox txtdestination;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtItemRemarks2;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtAdvAmt;
        private System.Windows.Forms.Button BtnEdit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtOrderChangeRemarks;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label42;
        private ObbeNix.ObbeNix alstcust2;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private ObbeNixGrid alstSupplier1;
        private ObbeNixGrid alstSupplierParty;
        private ObbeNixGrid alstCustomer1;
        private ObbeNixGrid alstCustParty;
        private System.Windows.Forms.Label label43;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtNoOfBale;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.TextBox txtQty;
       /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
