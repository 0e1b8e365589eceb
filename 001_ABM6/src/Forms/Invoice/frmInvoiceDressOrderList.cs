#region USING DIRECTIVES

using System;
using System.Windows.Forms;
using ObbeNix;
using MySql.Data.MySqlClient;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Forms;

using LorraTor;

#endregion

#region NAMESPACE DECLARATION

namespace ABM_6.Forms.Invoice
{
    #region CLASS DECLARATION

    /// <summary>
    /// InvoiceList is inherited from Form.
    /// </summary>
    public partial class frmInvoiceDressOrderList : Form
    {
        #region Defaults.

        #region Declaration.

        private Label label6;
        /// <summary>
        /// InvoiceId and GvId are long while UpdateId and intRow are int. Values moved between them
        /// need a cast, which can overflow.
        /// </summary>
        public long InvoiceId;
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// These state fields are public strings, so any code holding the form can change them.
        /// Null and empty are both possible values.
        /// </summary>
        public string Originaldup;
        public string UpdateFlag;
        /// <summary>
        /// itemType is an array variable used to store Item Type.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// ReportNameInvoice is an array variable used to store Report names.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// LogMessage is a private variable used to store Log Messages.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// SDate Is a public variable of the type DateTime used to store date.
        /// </summary>
        public DateTime SDate;
        /// <summary>
        /// EDate Is a public variable of the type DateTime used to store date.
        /// </summary>
        public DateTime EDate;
        /// <summary>
        /// strSDate Is a public variable of the type String used to store string SDate.
        /// </summary>
        public string strSDate;
        /// <summary>
        /// strEDate Is a public variable of the type String used to store string EDate.
        /// </summary>
        public string strEDate;

        #endregion

        #endregion

        #region METHODS

        #region Defaults

        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        /// <summary>
        /// Check is a checkbox column, so the grid can mark several rows at once.
        /// </summary>
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport; 
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
	private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        /// <summary>
        /// alstFilter and alstagent are separate ObbeNixGrid instances, each with its own
        /// selection.
        /// </summary>
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        /// <summary>
        /// The form holds two separate period controls, amisysPeriod1 and amPeriod. Each keeps its
        /// own range, so the one that is read decides the period used.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        #endregion

        #endregion

        /// <summary>
        /// Dispose runs with disposing true from an explicit Dispose call and false from the
        /// finalizer. Only the explicit path releases the components container, because during
        /// finalization the managed objects it holds may already be gone. components stays null
        /// when the form holds no non-control components, so it is checked first. The base call
        /// comes last so that the form's own resources are released before Form tears down its
        /// handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
    #endregion

}
#endregion
