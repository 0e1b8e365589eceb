/*
 * Declares the fields of a Windows Forms form whose class is split across two partial pieces. The
 * other piece holds the components container and a Dispose override, which disposes that container
 * only when disposing is true and it is non-null, then always calls the base Dispose. The fields
 * here are the form's controls: standard WinForms buttons, text boxes, date pickers, combo boxes,
 * group boxes and a DataGridView, plus list and grid controls from the ObbeNix and Weldano
 * libraries. A few fields are not controls and carry state instead: a log string and several
 * public numeric fields.
 */
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Account;
using Newtonsoft.Json;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtCity;
        private GroupBox gbWork;
        private DateTimePicker dtpLrDate;
        private TextBox txtPrefix;
        private Label label1;
        /// <summary>
        /// The type is written as ObbeNix.ObbeNix because the namespace and the class share
        /// one name, and a bare ObbeNix here would resolve to the namespace rather than the
        /// type.
        /// </summary>
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        private Label label11;
        private Label label9;
        private Label label8;
        private Label label7;
        private Panel pnlFooter;
        private TextBox txtChallanNo;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private Button btnDeliveryAt;
        private Button btnTransport;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private TextBox txtTotal;
        private Label label24;
        private TextBox txtInvNo;
        private Label label5;
        private TextBox txtInvoiceNo;
        private Label label6;
        private Button btnAdd;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label27;
        /// <summary>
        /// The ObbeNix prefix is optional for ObbeNixGrid, because the using directive already
        /// brings that namespace into scope and only the same-named class needs full qualification.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private Label label10;
        private TextBox txtwidth;
        private TextBox txtweight;
        private Label label26;
        private Label label12;
        private TextBox txtCustClosing;
        private Button btnUpdate;
        private TextBox txtGStateCode;        
        private Label label52;
        private ComboBox cmbRegisterd;
        private Label label14;
        private Label label4;
        private Label label3;
        private Label label2;
        private ComboBox cmbCashCredit;
        private DataGridView dataGridView1;
        private ComboBox cmbGroup;
        private TextBox txtSuffix;
        private TextBox txtLrNo;
        private Label label29;
        private GroupBox groupBox2;
        /// <summary>
        /// This is a plain string, not a control, so it starts as null until something assigns it,
        /// and any code that reads it must allow for null.
        /// </summary>
        private string LogMessage;
        private GroupBox gbMain;
        private TextBox txtRemarks;
        private TextBox txtNoOfBales;
        private WeldanoItemListGrid amisysItemListGrid1;
        private Label label43;
        private TextBox txtAgentComPer;
        private Label label16;
        private TextBox txtRate;
        private WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.ObbeNix alstAgent;
        private DateTimePicker dtpDate;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpOrderDate;
        private TextBox txtcustrefNo;
        private Label label19;
        private Label label28;
        /// <summary>
        /// Any code holding the form can read and write these public fields directly, with no
        /// property wrapper or validation, and each starts at zero. GvId and ItemId are long while
        /// the others are int, so a long value assigned to one of the int fields needs an explicit
        /// cast.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;        
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;        
    }
}
