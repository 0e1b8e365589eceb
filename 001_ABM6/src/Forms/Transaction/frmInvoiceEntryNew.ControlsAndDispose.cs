/*
 * Declares the form's controls as private fields (text boxes, combo boxes, labels, date pickers,
 * buttons, group boxes, panels, DataGridViews and third-party list controls), together with five
 * public numeric fields and a private log string, and releases the form's component container when
 * the form is disposed. None of the fields gets a value in these lines, so every reference field
 * starts as null and every numeric field as zero until something assigns it. Dispose is the only
 * method, and its order matters: the container is released first, then the base form tears down
 * its child controls and window handle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Rec = System.Drawing.Rectangle;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each control field is private, so code outside this class cannot reach these controls
        /// directly and has to go through the form's public members instead.
        /// </summary>
        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Label label38;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        /// <summary>
        /// Two DataGridView fields exist, this one and dataGridView2. Like every control field
        /// here, each is null until assigned, and touching either before that throws
        /// NullReferenceException.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label10;
        private Label label9;
        private Label label7;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtToStation;
        private TextBox txtFromStation;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private GroupBox groupBox1;
        private Label label25;
        private TextBox txtDesign;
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
        /// These list controls come from the ObbeNix library. What they hold and how they behave
        /// is defined there, not in this form.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstHaste;
        private CheckBox ChkWithAddress;
        private TextBox txtTaxableAmt;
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
        private Label label37;
        private ComboBox cmbUnit;
        /// <summary>
        /// alstHSNCode has its own type, ObbeNixHSN, separate from the ObbeNixGrid and
        /// WeldanoItemListGrid fields declared above, so it may not offer the same members as those
        /// lists.
        /// </summary>
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Label label47;
        private TextBox txtDistance;
        private Label label48;
        private TextBox txtvehicleNo;
        private Label label50;
        private TextBox txtEwayBillNo;
        private TextBox txtStrInvNo;
        private TextBox txtBarCode;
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
        private CheckBox chkIsIGST;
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
        private ObbeNix.ObbeNixGrid alstDriver;
        private Label label42;
        /// <summary>
        /// This one uses a different list type from the TeldeRia namespace, so its members may
        /// differ from the other lists on the form.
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
        private TextBox txtDetention;
        private Label label59;
        private TextBox txtCheckPost;
        private Label label58;
        private TextBox txtHamali;
        private Label label57;
        private TextBox txtExpenseAmt2;
        private Label label64;
        private TextBox txtExpenseAmt1;
        private Label label65;
        private TextBox txtTDSAmt;
        private Label label63;
        private TextBox txtTDSPer;
        private Label label62;
        private TextBox txtAdvancePaid;
        private Label label61;
        private Label label67;
        private ObbeNix.ObbeNixGrid alstExpesne2;
        private ObbeNix.ObbeNixGrid alstExpesne1;
        private Label label66;
        private Button btnAdvancePaid;
        private Label label68;
        private TextBox txtPendigAmt;
        private TextBox txtDriver;
        private TextBox txtTruckNo;
        private Label label69;
        private Label label70;
        private ComboBox cmbHamalipaid;
        private Label label71;
        private TextBox txtRndOff;
        private Label label72;
        private TextBox txtNetLRAmt;
        private Label label73;
        private Label label74;

        /// <summary>
        /// LogMessage is private and starts as null, so code that reads it before anything sets it
        /// gets null rather than a string.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// These five fields are public and mutable, so any code holding a reference to the form
        /// can read or overwrite them, and each starts at zero. GvId is a long while the other four
        /// are int, so only GvId can hold values above 2,147,483,647.
        /// </summary>
        public int IntRow;
        public int IntRow1;
        public long GvId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Holds components that must be disposed along with the form. It stays null unless
        /// something creates it, which is why Dispose checks it before use.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        /// <summary>
        /// disposing is true when the call comes through the public Dispose() and false when it
        /// comes from the finalizer. Only on the true path are managed objects such as the
        /// container released, because on the finalizer path they may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed: skipping the null check would throw when no container
            // was ever created, and skipping the disposing check would touch managed objects
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs on every path, including a null container and disposing false.
            // Form's own Dispose releases the window handle and disposes the child controls, so
            // the control fields above need no separate disposal here.
            base.Dispose(disposing);
        }
    }
}
