/*
 * Declares the control fields, public state fields and disposal logic for one part of a partial
 * Windows Forms form. The controls are a grid, text boxes, combo boxes, check boxes, radio
 * buttons, buttons and two custom control types. They are assigned and wired elsewhere in the
 * partial class.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList : Form
    {
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Button btnview;
        private ComboBox cmbPrintList;
        private Button btnPrint;
        private CheckBox chkPrintPreview;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label lblHeader;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Label label6;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        private DataGridView dataGridView1;
        private TextBox txtOrderno;
        private Label label2;
        private Label label4;
        private Label label21;
        private Label label12;
        private TextBox txtCustGpNo;
        private Label label10;
        private TextBox txtCity;
        private ComboBox cmbSales;
        private Label label14;
        private Label label3;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtInvNo;
        private TextBox txtAmountFrom;
        private Button btnFilter;
        private Label label5;
        private TextBox TxtLRno;
        private CheckBox chkwithRate;
        private ComboBox cmbQty;
        private ComboBox cmbcash;
        private Label label11;
        private TextBox txtTransport;
        private Label label7;
        private Label label13;
        private DateTimePicker dtpDueDate;
        private TextBox txtdays;
        private Label label15;
        private TextBox txtSerch;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private Button btnPrintNew;
        private CheckBox chkshowLastyer;
        private Button btnSMSSeviceNew;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private Button btnRcvdForm;
        private ComboBox cmbRcvdForm;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private CheckBox chkEmail;

        /// <summary>
        /// None of these public fields has an initializer, so the numbers start at 0 and the
        /// strings and arrays at null until other code sets them.
        /// </summary>
        public int intRow;
        public long GvId;
        public string EditFlag;
        public string Originaldup;
        /// <summary>
        /// Both arrays stay null until assigned, so indexing either one before that throws a
        /// NullReferenceException.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string strSDate, strEDate;
        /// <summary>
        /// Unlike the public string fields, this field has an initializer, so it is never null at
        /// construction.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Container for disposable components owned by the form; it can remain null when no such
        /// component was created.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Managed components are released only on an explicit dispose (disposing is true);
        /// base.Dispose runs in every case so the form's own resources are freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
