/*
 * Declares the controls, public row and id fields, and container disposal for one Windows Forms
 * entry form, as one part of a partial class. Only the field types and names are fixed here, not
 * layout or behaviour. Every control field starts as null, and every numeric field starts at zero.
 * Dispose releases the optional component container first and then hands off to the base Form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : System.Windows.Forms.Form
    {
        #region FORM CONTROLS
        /// <summary>
        /// These control fields are declared without initialisers, so each is null until something
        /// assigns it; touching one before that throws a NullReferenceException.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtToStation;
        private System.Windows.Forms.TextBox txtFromStation;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private GroupBox groupBox1;
        private Label label25;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label26;
        /// <summary>
        /// Several of these controls use types from the ObbeNix namespace rather than
        /// System.Windows.Forms, so that assembly must be referenced for the form to compile.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstHaste;
        private CheckBox ChkWithAddress;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label label38;
        private ComboBox cmbUnit;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label48;
        private TextBox txtvehicleNo;
        private Label label50;
        private TextBox txtEwayBillNo;
        private TextBox txtStrInvNo;
        private Label label51;
        private DateTimePicker dtpTime;
        private ComboBox cmbCashCredit;
        private Label label11;
        private ComboBox cmbLRType;
        private Label label8;
        private ComboBox cmbServiceTaxBy;
        private Label label6;
        private Label label2;
        private Label label21;
        private TextBox txtGStateCode;
        private Label label17;
        private Panel panel1;
        private Label label19;
        private Label label18;
        private TextBox txtMtrs;
        private ComboBox cmbWeightType;
        private TextBox txtTruckType;
        private Label label20;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label27;
        private TextBox txtInvNo;
        private ObbeNix.ObbeNixGrid alstconsignor;
        private DateTimePicker dtpEwayvalidaty;
        private DateTimePicker dtpEwayDate;
        private Label label24;
        private DataGridView dataGridView2;
        private TextBox txtBillAmt;
        private Label label29;
        private DateTimePicker dtpBillDate;
        private Label label36;
        private Label label41;
        private TextBox txtBillNo;
        private Label label28;
        private Button btnAddTra;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private ObbeNix.ObbeNixGrid alstDriver;
        private Label label42;
        /// <summary>
        /// The type is fully qualified because its class and namespace share the name TeldeRia, and
        /// a bare TeldeRia would resolve to the namespace.
        /// </summary>
        private TeldeRia.TeldeRia alstTruck;
        private Label label43;
        private TextBox txtCtNo;
        private Label label55;
        private TextBox txtEngineNo;
        private Label label54;
        private TextBox txtChasisNo;
        private Label label53;
        private TextBox txtLicenseNo;
        private Label label49;
        private TextBox txtPanNo;
        private Label label44;
        private GroupBox groupBox6;
        private TextBox txtTruckHireChange;
        private Label label56;
        private TextBox txtGrossAmt;
        private Label label60;
        private TextBox txtTDSAmt;
        private Label label63;
        private TextBox txtTDSPer;
        private Label label62;
        private TextBox txtAdvancePaid;
        private Label label61;
        private Button btnAdvancePaid;
        private Label label68;
        private TextBox txtPendigAmt;
        private TextBox txtDriver;
        private TextBox txtTruckNo;
        private Label label69;
        private Label label70;
        private ComboBox cmbHamalipaid;
        private Label label71;
        private TextBox txtRemarksTran;
        private Label label74;
        private ComboBox cmbLR;
        private Label label76;
        private Label label75;
        private TextBox txtHamaliLR;
        private Button btnHamaliAdd;
        private TextBox textBox1;
        private Label label77;
        private GroupBox groupBox4;
        private DataGridView dataGridView3;
        private ComboBox cmbAutoCalculate;
        private Label label47;
        private TextBox txtFinalLRCharges;
        private Button btnCalculation;

        #endregion FORM CONTROLS
        /// <summary>
        /// Private string with no initialiser, so it reads as null until assigned.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Public mutable counters that start at 0; any code holding a reference to the form can
        /// read or overwrite them directly.
        /// </summary>
        public int IntRow = 0;
        public int IntRow1 = 0;
        /// <summary>
        /// Both ids default to 0 when the form is created, so 0 cannot be told apart from "never
        /// set" without extra state. GvId is a long, so it can hold values beyond int.MaxValue,
        /// while GrpId cannot.
        /// </summary>
        public long GvId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Stays null unless something creates a container for non-control components; Dispose
        /// checks for that case.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose(), where managed
        /// objects may be released. It is false on the finalizer path, where those objects may
        /// already be finalized and must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets a form that never created a container be disposed without
            // throwing. The disposing check keeps the container from being touched on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs unconditionally after the container step so the base Form still releases its
            // window handle and disposes the child controls in its Controls collection, even when
            // components is null.
            base.Dispose(disposing);
        }
    }
}
