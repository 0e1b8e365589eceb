/*
 * Declares the controls of a Windows Forms purchase return dialog, the public fields other code
 * can use to pass a row and record ids into it, and the override that releases its resources. The
 * controls are private fields of the partial class, so any part of the class can wire and read
 * them. The enum members take the default values 0 to 11, so each one casts straight to the column
 * index it names. Disposal frees the component container first, then lets the base form release
 * its window and child controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Cells of this grid are addressed by position through the column enum, so inserting or
        /// reordering its columns changes which cell each member reads.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label17;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstTransport;

        // Columns by position: of the settlement grid DataGridView2, and col10, the line mark
        // ("I") of the item grid.
        enum CmpItemLinkenum { col0, col1, col2, col3, col4, col5, col6, col7, col8, col9, col10, col11 }

        private string LogMessage;
      /// <summary>
      /// IntRow and the ids below are public fields rather than properties, so any code holding the
      /// form can set them directly with no validation; GvId and ItemId are 64-bit integers while
      /// the others are 32-bit int.
      /// </summary>
      public  int IntRow;
        public System.Int64 GvId;
        public System.Int64 ItemId;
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
            // disposing is false when this runs from a finalizer, where other managed objects must
            // not be touched; components is null when no designer-managed component was added, so
            // the check also avoids a null dereference.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component registered in it.
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always releases its window
            // handle and, on an explicit dispose, its child controls.
            base.Dispose(disposing);
        }
    }
}
