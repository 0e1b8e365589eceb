/*
 * Declares part of a Windows Forms form: private fields for its controls (combo boxes, text boxes,
 * date pickers, a data grid, buttons, panels, group boxes and ObbeNix pickers), one private
 * string, five public numeric fields and the Dispose override. The fields hold only references;
 * nothing in these lines creates, lays out or wires the controls, so each stays null until it is
 * assigned. Dispose releases the components container only on an explicit dispose call, then
 * always passes control to Form's own cleanup.
 */
using System.Windows.Forms;
using ObbeNix;
using Weldano;

using MySql.Data.MySqlClient;
using ABM_6.Forms.Account;


namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        #region Common

        #region Controls
        /// <summary>
        /// Every control field starts as null, so any code that reads one before it has been
        /// assigned throws a NullReferenceException; event handlers and setup code depend on these
        /// references being set first.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbContainer;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private ObbeNix.ObbeNix alstItem;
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
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnOrderNo;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpOrderdate;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtRCVDQty;
        private System.Windows.Forms.TextBox txtPendingQty;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label45;
        /// <summary>
        /// The customer picker is a ObbeNixGrid, while the agent, transport, delivery, item
        /// and alstHaste pickers are plain ObbeNix controls, so code written for one type does
        /// not carry over to the other unchanged.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        #endregion

        #region Private Variable
        /// <summary>
        /// LogMessage starts as null rather than an empty string, so code that appends to it or
        /// checks its length must handle the unassigned case.
        /// </summary>
        string LogMessage;
        #endregion

        #region Public Variable
        /// <summary>
        /// new int() produces the default int value, so IntRow starts at 0 exactly as an
        /// uninitialized field would; because it is a public mutable field, any code holding a
        /// reference to the form can change it without validation.
        /// </summary>
        public int IntRow = new int();
        
        /// <summary>
        /// GvId, ItemId, GrpId and DesginId also default to 0, so a stored 0 cannot be told apart
        /// from a value that was never set.
        /// </summary>
        public long GvId;

        public long ItemId;

        public int GrpId;

        public int DesginId;
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path other
            // managed objects may already be finalized and must not be touched, so components is
            // skipped. The null check covers a form whose components container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs on both paths, so Form still releases its own resources even when
            // components is null or disposing is false; leaving this call out would leak the
            // form's handle and child resources.
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
