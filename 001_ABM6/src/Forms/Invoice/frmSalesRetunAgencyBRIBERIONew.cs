/*
 * Declares one part of a Windows Forms form: the control fields it lays out, a set of public state
 * fields, a pair of position-matched arrays that pick a report file by item type, and the disposal
 * of the form's component container. The state fields are public and mutable, so other code can
 * read or set them directly. The only behaviour here is Dispose, which releases the component
 * container before handing off to the base Form.
 */
#region NameSpaces

using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using ABM_6.Reports;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : Form
    {
        /// <summary>
        /// Each control field starts as null. It must be assigned and added to the form before use,
        /// or any access throws a NullReferenceException.
        /// </summary>
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtRemarks;
        /// <summary>
        /// These two fields use a control type from the ObbeNix library, while the four grid fields
        /// further down use its grid variant. Their behaviour comes from that library, not from
        /// this form.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dtpInvoiceDate;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbTransport;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtprifix;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtfrom;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.TextBox txtCommPer;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.DataGridView DataGridView2;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private ObbeNix.ObbeNixGrid alstCustomer1;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The item list grid comes from the same library. It sits beside the item entry fields
        /// that follow, such as quantity, rate, unit and bales.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtItemBale;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtTBaleno;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtBales;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// Private and never initialised here, so it holds null until something assigns it.
        /// </summary>
        private string LogMessage;

        
        
        /// <summary>
        /// Public numeric state shared with any caller. Each one defaults to zero, so code reading
        /// them must treat zero as "not yet set".
        /// </summary>
        public int ItemTranId;
        public int Introw;
        public long EditId;
        public long ItemId;
        public long GroupId;
        public int Cid;
        public int GrpId;

        //Template Selection
        public string[] itemType = {"Capsicum", "Vegetables", "Items"};
        /// <summary>
        /// Entry i is paired with itemType[i] by position, as the inline comments mark. For
        /// example, "Vegetables" is index 1 and maps to the standard-format report. Keep both
        /// arrays the same length and order, or a lookup by type index will pick the wrong report
        /// or run past the end. All three entries currently name the same report file.
        /// </summary>
        public string[] ReportNameInvoice =
        {
                 "rptSalesGSTInvoice_StdandardFormat.rpt",//Capsicum - 0
                 "rptSalesGSTInvoice_StdandardFormat.rpt",//Vegetables -1
                 "rptSalesGSTInvoice_StdandardFormat.rpt",//Items -2
        };

        // Invoice Duplicat
        public string Originaldup = "ORIGINAL";

        /// <summary>
        /// May remain null if the form never creates a component container, which is why Dispose
        /// checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The disposing flag is true when called through Dispose() and false from a finalizer.
        /// Managed components are released only in the first case, because during finalization they
        /// may already be collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skips the call when no container exists, avoiding a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, whether or not disposing is true, so the base Form can release its own
            // handle and child controls.
            base.Dispose(disposing);
        }
        
    }
}
