/*
 * Lists GST purchase invoices and acts on them. Fill_InvoiceGridView copies the filter controls
 * into an invoice filter, FillGV has the purchase data layer fill a DataTable and binds it, and
 * Set_Color_CalculateTotal colours rows by payment state and writes column sums into the bottom
 * grid row. View, edit and delete take one invoice, either from the current row or from a single
 * tick in column 0. Commission and print actions join the IM_Id values of ticked rows into
 * comma-separated lists. Activated does the setup, and FilterFlag, GvId and UpdateAFlag decide
 * between a full reset and a plain reload.
 */
namespace ABM_6.Forms.GPurchase
{
    using Weldano;
    using ABM6_Invoice.DataLayer;
    using ABM6_Item;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The form keeps its working state in fields instead of passing it between handlers. GvId and
    /// intRow carry the chosen invoice from the selection code to the actions and back to
    /// Activated, and dt holds the table last bound so the totals and the search can read it after
    /// binding. Most handlers catch their own errors, show the text and write it to the exception
    /// log, so a failed step leaves the form open with whatever the grid last showed.
    /// </summary>
    public class frmGPurchaseOBDEZAList : Form
    {
        private Button button1;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnUpdateLRNo;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        /// <summary>
        /// Grid of invoices. Column 0 is the tick used for selection: code reads it with
        /// Convert.ToBoolean and writes 1 or 0 into it. The bottom row carries the column totals,
        /// and the loops that stop at Rows.Count - 1 leave it out.
        /// </summary>
        private DataGridView dataGridView1;
        private Label label9;
        /// <summary>
        /// Its text is sent as the filter's CustRefNo; when blank, an empty string is sent.
        /// </summary>
        private TextBox txtPurNo;
        /// <summary>
        /// Upper bound for the bill amount filter; see the AmountFrom and AmountTo rules in
        /// Fill_InvoiceGridView.
        /// </summary>
        private TextBox txtAmountTo;
        /// <summary>
        /// Supplies FromDate and ToDate for the query and for the report headers, and supplies
        /// MonthName and MonthId as the filter's DateWise and AmiMonthId.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private Label label6;
        /// <summary>
        /// Invoice number filter: either one number, or a range written as two numbers around a
        /// single dash, which its KeyPress handler enforces.
        /// </summary>
        private TextBox txtINvNO;
        private Button btnFilter;
        private Label label7;
        private Button btnView;
        private TextBox txtCity;
        private Label label14;
        /// <summary>
        /// Its text goes to BillType and is also mapped to the Cleared character. "UnPaid Bills"
        /// and "Due Bills" both send Cleared 'P' and differ only by their BillType text.
        /// </summary>
        private ComboBox cmbPaidType;
        /// <summary>
        /// Holds Cash, Credit or the combined first entry; the combined entry sends an empty
        /// CashCredit.
        /// </summary>
        private ComboBox cmbCashCredit;
        private Label label2;
        /// <summary>
        /// When this box holds a number other than 0, the query's end date becomes the due date
        /// picker's value minus that many days.
        /// </summary>
        private TextBox txtPaymentDays;
        /// <summary>
        /// Purchase accounts bound from a DataTable, showing AM_AccName with AM_AccId as the value.
        /// A selected value of 0 makes the query cover every account listed in the combo.
        /// </summary>
        private ComboBox cmbsales;
        private Label label12;
        private Label label13;
        private Label label17;
        private TextBox txtTransport;
        /// <summary>
        /// Its text picks the report in btnPrint_Click and again inside the print methods, so each
        /// entry must match those string comparisons exactly.
        /// </summary>
        private ComboBox cmbPrintList;
        private DateTimePicker dtpDueDate;
        /// <summary>
        /// Free-text search over the grid. The prompt "type what you looking" also serves as the
        /// marker for no search.
        /// </summary>
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private Label label3;
        /// <summary>
        /// The first item "User" means no user filter (UserId 0); every other item carries a user
        /// id as its value.
        /// </summary>
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        /// <summary>
        /// When ticked it sends LastYearFlag "T", otherwise "F"; toggling it reloads the grid at
        /// once.
        /// </summary>
        private CheckBox chkshowLastyer;
        /// <summary>
        /// Supplier picker. Its SelId becomes the filter's CustId, which is 0 when nothing is
        /// picked.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstSupplier;
        private Button btnPrint;
        private Button btnTransport;
        private Button btnjobworkReg;
        private Label label5;
        /// <summary>
        /// Agent picker. Its SelId becomes the filter's AgentId, and it must be non-zero before
        /// agent commission can be generated.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstAgent;
        private Label label16;
        /// <summary>
        /// Sets the HeaderVisible report parameter to Y or N for the purchase list, detail and due
        /// list prints; the GST summaries send Y regardless of this box.
        /// </summary>
        private CheckBox chkWithAddress;
        private Button btnGenerateComm;
        /// <summary>
        /// Commission percent applied by BtnUpAComm_Click. Its KeyPress handler lets through only
        /// digits, dots and backspace.
        /// </summary>
        private TextBox txtAgnetCommPer;
        private Button BtnUpAComm;
        /// <summary>
        /// Commission kind filter: "Rate" sends CommFlag R, "Qty" sends Q, and the first entry sets
        /// nothing.
        /// </summary>
        private ComboBox cmbComm;
        private Label label1;
        /// <summary>
        /// Changes how DueDays is counted for unpaid rows, and sends PymtDaysFlag to the due list
        /// reports.
        /// </summary>
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private Label label52;
        /// <summary>
        /// Invoice type filter. "--ALL--" sends an empty GstInvoiceType, and every other entry
        /// sends its own text.
        /// </summary>
        private ComboBox cmbRegisterd;
        /// <summary>
        /// Local, OutStation or both, sent as L, O or an empty LocalOutStation.
        /// </summary>
        private ComboBox cmbLocalOutStation;
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the invoice chosen for view, edit or delete. It stays set after the entry form
        /// opens, and Activated treats a positive value as the sign to reload the grid once and
        /// then clear it.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index of the chosen invoice. The selection code sets it, the delete and edit
        /// checks read it, and Activated resets it to 0.
        /// </summary>
        public int intRow;
        public string UpdateFlag;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string strSDate;
        public string strEDate;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Scratch text holding the message box and log line of whichever handler ran last.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Table last returned by the data layer and bound to the grid; the totals are summed from
        /// it and the search box filters it.
        /// </summary>
        private DataTable dt;
        private IContainer components = null;
        /// <summary>
        /// Set to "F" just before the commission form opens. The next Activated then only reloads
        /// the grid and sets it back to "T", instead of rebuilding every combo.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Stays "F" while Activated fills the combos, so their SelectedIndexChanged handlers skip
        /// querying; it is set to "T" once setup is done.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// Replaced by a new object at the start of each Fill_InvoiceGridView, so values set by one
        /// query, such as CommFlag, do not carry into the next.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Purchase data layer used for the list query, the delete and edit checks, deleting,
        /// invoice number lookup and commission updates.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Disposes the components container along with the form when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. gbMain holds the header panel, gbWork (with the filter group
        /// and the grid group) and the footer panel of action buttons. Filter controls are wired to
        /// handlers that reload the grid. The grid starts read-only and is opened for ticking by
        /// CellEnter. KeyPreview lets the form's KeyPress see Enter and Escape first. Label
        /// captions with &amp; give Alt-key shortcuts, and a label's mnemonic moves focus to the
        /// next control in tab order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGPurchaseOBDEZAList));
            DataGridViewCellStyle style1 = new DataGridViewCellStyle();
            this.button1 = new Button();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.label1 = new Label();
            this.btnUpdateLRNo = new Button();
            this.btnGenerateComm = new Button();
            this.chkWithAddress = new CheckBox();
            this.cmbComm = new ComboBox();
            this.btnDelete = new Button();
            this.txtAgnetCommPer = new TextBox();
            this.btnEdit = new Button();
            this.btnCancel = new Button();
            this.BtnUpAComm = new Button();
            this.btnView = new Button();
            this.btnPrint = new Button();
            this.chkPrintPreview = new CheckBox();
            this.cmbPrintList = new ComboBox();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.gbWork = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.label16 = new Label();
            this.label17 = new Label();
            this.dtpDueDate = new DateTimePicker();
            this.label3 = new Label();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.txtINvNO = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.alstSupplier = new ObbeNix.ObbeNixGrid();
            this.txtPurNo = new TextBox();
            this.CmbUser = new ComboBox();
            this.txtAmountFrom = new TextBox();
            this.txtPaymentDays = new TextBox();
            this.label8 = new Label();
            this.label13 = new Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.cmbPaidType = new ComboBox();
            this.txtAmountTo = new TextBox();
            this.cmbCashCredit = new ComboBox();
            this.label9 = new Label();
            this.label14 = new Label();
            this.btnFilter = new Button();
            this.label12 = new Label();
            this.txtTransport = new TextBox();
            this.txtCity = new TextBox();
            this.label2 = new Label();
            this.cmbsales = new ComboBox();
            this.gbWork1 = new GroupBox();
            this.label52 = new Label();
            this.cmbRegisterd = new ComboBox();
            this.cmbLocalOutStation = new ComboBox();
            this.chkWithPymtDays = new CheckBox();
            this.chkshowLastyer = new CheckBox();
            this.imgSerch = new PictureBox();
            this.chkSelectAll = new CheckBox();
            this.txtSerch = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.btnTransport = new Button();
            this.btnjobworkReg = new Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((ISupportInitialize) this.imgSerch).BeginInit();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.button1.Location = new Point(0x192, 0xb0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(0x40c, 0x29d);
            this.gbMain.TabIndex = 7;
            this.gbMain.TabStop = false;
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.label1);
            this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
            this.pnlFooter.Controls.Add(this.btnGenerateComm);
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.cmbComm);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.txtAgnetCommPer);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.BtnUpAComm);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new Point(6, 0x270);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(0x406, 0x2b);
            this.pnlFooter.TabIndex = 15;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(0x1aa, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2d, 0x11);
            this.label1.TabIndex = 0x23;
            this.label1.Text = "Comm";
            this.btnUpdateLRNo.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnUpdateLRNo.ForeColor = Color.Purple;
            this.btnUpdateLRNo.Location = new Point(0xf2, 0x42);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new Size(100, 0x1b);
            this.btnUpdateLRNo.TabIndex = 0x18;
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Visible = false;
            this.btnGenerateComm.FlatStyle = FlatStyle.Flat;
            this.btnGenerateComm.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnGenerateComm.ForeColor = Color.Purple;
            this.btnGenerateComm.Location = new Point(650, 4);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Size = new Size(60, 0x18);
            this.btnGenerateComm.TabIndex = 0x20;
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.UseVisualStyleBackColor = true;
            this.btnGenerateComm.Click += new EventHandler(this.btnGenerateComm_Click);
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = CheckState.Checked;
            this.chkWithAddress.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.chkWithAddress.Location = new Point(1, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new Size(0x6b, 0x15);
            this.chkWithAddress.TabIndex = 0xa8;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            this.cmbComm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbComm.FormattingEnabled = true;
            this.cmbComm.Location = new Point(480, 6);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Size = new Size(50, 0x15);
            this.cmbComm.TabIndex = 0x22;
            this.cmbComm.SelectedIndexChanged += new EventHandler(this.cmbComm_SelectedIndexChanged);
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(0x354, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(0x40, 0x1b);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.txtAgnetCommPer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtAgnetCommPer.Location = new Point(0x21b, 7);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Size = new Size(0x2a, 20);
            this.txtAgnetCommPer.TabIndex = 30;
            this.txtAgnetCommPer.KeyPress += new KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(0x317, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(0x3d, 0x1b);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(0x393, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x42, 0x1b);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BtnUpAComm.FlatStyle = FlatStyle.Flat;
            this.BtnUpAComm.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.BtnUpAComm.ForeColor = Color.Purple;
            this.BtnUpAComm.Location = new Point(0x247, 4);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Size = new Size(0x44, 0x18);
            this.BtnUpAComm.TabIndex = 0x1f;
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.UseVisualStyleBackColor = true;
            this.BtnUpAComm.Click += new EventHandler(this.BtnUpAComm_Click);
            this.btnView.FlatStyle = FlatStyle.Flat;
            this.btnView.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnView.ForeColor = Color.Purple;
            this.btnView.Location = new Point(0x2d9, 3);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(0x3d, 0x1b);
            this.btnView.TabIndex = 0x1a;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Arial", 8.25f, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(350, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0x3f, 0x18);
            this.btnPrint.TabIndex = 0xa7;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = CheckState.Checked;
            this.chkPrintPreview.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkPrintPreview.Location = new Point(0x72, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(0x4c, 0x13);
            this.chkPrintPreview.TabIndex = 0x19;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(0xc4, 4);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(0x94, 0x15);
            this.cmbPrintList.TabIndex = 0xa6;
            this.pnlHeader.BorderStyle = BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Controls.Add(this.label7);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(0x3f2, 0x19);
            this.pnlHeader.TabIndex = 14;
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17f, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(0x17a, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(0x1b1, 0x2b);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "GST PURCHASE LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.IndianRed;
            this.label6.Location = new Point(0xe5, 0x16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x77, 13);
            this.label6.TabIndex = 0x1b;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.IndianRed;
            this.label7.Location = new Point(0xee, 3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x3b, 13);
            this.label7.TabIndex = 0x18;
            this.label7.Text = "Search By:";
            this.label7.Visible = false;
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gbWork.Location = new Point(6, 0x2c);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(0x3f2, 560);
            this.gbWork.TabIndex = 12;
            this.gbWork.TabStop = false;
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.dtpDueDate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.txtINvNO);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.alstSupplier);
            this.groupBox1.Controls.Add(this.txtPurNo);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.txtPaymentDays);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbsales);
            this.groupBox1.Location = new Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x3eb, 0x40);
            this.groupBox1.TabIndex = 180;
            this.groupBox1.TabStop = false;
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label16.ForeColor = Color.IndianRed;
            this.label16.Location = new Point(0x2d8, 40);
            this.label16.Margin = new Padding(0);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x1f, 0x11);
            this.label16.TabIndex = 0x15;
            this.label16.Text = "Day";
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(6, 11);
            this.label17.Name = "label17";
            this.label17.Size = new Size(15, 0x11);
            this.label17.TabIndex = 0;
            this.label17.Text = "&0";
            this.dtpDueDate.CustomFormat = "dd/MM/yyyy ";
            this.dtpDueDate.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.dtpDueDate.Format = DateTimePickerFormat.Custom;
            this.dtpDueDate.Location = new Point(0x317, 0x24);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new Size(0x54, 0x18);
            this.dtpDueDate.TabIndex = 0x17;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label3.ForeColor = Color.IndianRed;
            this.label3.Location = new Point(0x15b, 40);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x34, 0x11);
            this.label3.TabIndex = 13;
            this.label3.Text = "&6PurNo";
            this.alstAgent.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.alstAgent.Location = new Point(0x25b, 13);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new Size(0x7a, 0x15);
            this.alstAgent.TabIndex = 5;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            this.txtINvNO.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtINvNO.Location = new Point(0x190, 0x24);
            this.txtINvNO.Name = "txtINvNO";
            this.txtINvNO.Size = new Size(0x2e, 0x18);
            this.txtINvNO.TabIndex = 14;
            this.txtINvNO.KeyPress += new KeyPressEventHandler(this.txtINvNO_KeyPress);
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x229, 0x10);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(50, 0x11);
            this.label5.TabIndex = 4;
            this.label5.Text = "&2Agent";
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label4.ForeColor = Color.IndianRed;
            this.label4.Location = new Point(0x1c0, 40);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x2c, 0x11);
            this.label4.TabIndex = 15;
            this.label4.Text = "InvNo";
            this.alstSupplier.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.alstSupplier.Location = new Point(400, 12);
            this.alstSupplier.Name = "alstSupplier";
            this.alstSupplier.SelId = 0;
            this.alstSupplier.SelText = "";
            this.alstSupplier.Size = new Size(0x97, 0x16);
            this.alstSupplier.TabIndex = 3;
            this.alstSupplier.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstSupplier.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstSupplier.KeyPress += new KeyPressEventHandler(this.alstFilter_KeyPress);
            this.txtPurNo.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtPurNo.Location = new Point(0x1ec, 0x24);
            this.txtPurNo.Name = "txtPurNo";
            this.txtPurNo.Size = new Size(0x3b, 0x18);
            this.txtPurNo.TabIndex = 0x10;
            this.CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbUser.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new Point(0x3b9, 0x26);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new Size(0x2d, 0x17);
            this.CmbUser.TabIndex = 0x19;
            this.CmbUser.SelectedIndexChanged += new EventHandler(this.CmbUser_SelectedIndexChanged);
            this.txtAmountFrom.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtAmountFrom.Location = new Point(0x25c, 0x24);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new Size(0x31, 0x18);
            this.txtAmountFrom.TabIndex = 0x12;
            this.txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            this.txtPaymentDays.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtPaymentDays.Location = new Point(0x2f5, 0x24);
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Size = new Size(0x23, 0x18);
            this.txtPaymentDays.TabIndex = 0x16;
            this.txtPaymentDays.KeyPress += new KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label8.ForeColor = Color.IndianRed;
            this.label8.Location = new Point(0x229, 40);
            this.label8.Margin = new Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x2a, 0x11);
            this.label8.TabIndex = 0x11;
            this.label8.Text = "&8 Amt";
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(0x15b, 0x10);
            this.label13.Margin = new Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(50, 0x11);
            this.label13.TabIndex = 2;
            this.label13.Text = "&1Supp.";
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.amPeriod.FromDate = new DateTime(0x7d0, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new Point(0x13, 8);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(0x148, 0x1a);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new DateTime(0x7d0, 3, 0x1f, 0, 0, 0, 0);
            this.cmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaidType.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new Point(0x36d, 0x24);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new Size(0x4a, 0x17);
            this.cmbPaidType.TabIndex = 0x18;
            this.cmbPaidType.SelectedIndexChanged += new EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.txtAmountTo.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtAmountTo.Location = new Point(0x2a4, 0x24);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new Size(0x31, 0x18);
            this.txtAmountTo.TabIndex = 20;
            this.txtAmountTo.TextAlign = HorizontalAlignment.Right;
            this.cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashCredit.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new Point(0x36d, 11);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new Size(0x4a, 0x17);
            this.cmbCashCredit.TabIndex = 8;
            this.cmbCashCredit.SelectedIndexChanged += new EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label9.ForeColor = Color.IndianRed;
            this.label9.Location = new Point(0x28e, 40);
            this.label9.Margin = new Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x16, 0x11);
            this.label9.TabIndex = 0x13;
            this.label9.Text = "To";
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(0xcd, 40);
            this.label14.Margin = new Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(40, 0x11);
            this.label14.TabIndex = 11;
            this.label14.Text = "&5 City";
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(0x3b9, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(0x2d, 0x19);
            this.btnFilter.TabIndex = 0x1a;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label12.ForeColor = Color.Purple;
            this.label12.Location = new Point(5, 40);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x3d, 0x11);
            this.label12.TabIndex = 9;
            this.label12.Text = "&4 Pur.A/c";
            this.label12.Click += new EventHandler(this.label12_Click);
            this.txtTransport.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtTransport.Location = new Point(0x311, 12);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new Size(0x58, 0x18);
            this.txtTransport.TabIndex = 7;
            this.txtTransport.TextChanged += new EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new KeyEventHandler(this.txtTransport_KeyDown);
            this.txtCity.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.txtCity.Location = new Point(0xf5, 0x23);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(0x66, 0x18);
            this.txtCity.TabIndex = 12;
            this.txtCity.TextChanged += new EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new KeyEventHandler(this.txtCity_KeyDown);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label2.ForeColor = Color.Purple;
            this.label2.Location = new Point(0x2d5, 0x10);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x3f, 0x11);
            this.label2.TabIndex = 6;
            this.label2.Text = "&3Delivery";
            this.cmbsales.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbsales.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new Point(0x49, 0x24);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new Size(130, 0x17);
            this.cmbsales.TabIndex = 10;
            this.cmbsales.SelectedIndexChanged += new EventHandler(this.cmbsales_SelectedIndexChanged_1);
            this.gbWork1.Controls.Add(this.label52);
            this.gbWork1.Controls.Add(this.cmbRegisterd);
            this.gbWork1.Controls.Add(this.cmbLocalOutStation);
            this.gbWork1.Controls.Add(this.chkWithPymtDays);
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new Point(3, 0x4a);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(0x3ea, 0x1de);
            this.gbWork1.TabIndex = 0xbc;
            this.gbWork1.TabStop = false;
            this.label52.AutoSize = true;
            this.label52.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.label52.ForeColor = Color.Purple;
            this.label52.Location = new Point(0x1ed, 13);
            this.label52.Name = "label52";
            this.label52.Size = new Size(0x57, 0x11);
            this.label52.TabIndex = 0xb8;
            this.label52.Text = "Invoice Type:";
            this.label52.Click += new EventHandler(this.label52_Click);
            this.cmbRegisterd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRegisterd.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.cmbRegisterd.FormattingEnabled = true;
            this.cmbRegisterd.Location = new Point(0x246, 10);
            this.cmbRegisterd.Name = "cmbRegisterd";
            this.cmbRegisterd.Size = new Size(0x6f, 0x17);
            this.cmbRegisterd.TabIndex = 0xb7;
            this.cmbRegisterd.SelectedIndexChanged += new EventHandler(this.cmbRegisterd_SelectedIndexChanged);
            this.cmbLocalOutStation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLocalOutStation.FormattingEnabled = true;
            this.cmbLocalOutStation.Location = new Point(0x182, 10);
            this.cmbLocalOutStation.Name = "cmbLocalOutStation";
            this.cmbLocalOutStation.Size = new Size(0x6a, 0x17);
            this.cmbLocalOutStation.TabIndex = 0xb6;
            this.cmbLocalOutStation.SelectedIndexChanged += new EventHandler(this.cmbLocalOutStation_SelectedIndexChanged);
            this.chkWithPymtDays.AutoSize = true;
            this.chkWithPymtDays.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.chkWithPymtDays.Location = new Point(0x107, 12);
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Size = new Size(0x76, 0x15);
            this.chkWithPymtDays.TabIndex = 0xb5;
            this.chkWithPymtDays.Text = "With PymtDays";
            this.chkWithPymtDays.UseVisualStyleBackColor = true;
            this.chkWithPymtDays.Click += new EventHandler(this.chkWithPymtDays_Click);
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.chkshowLastyer.Location = new Point(0x62, 12);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new Size(0x9d, 0x15);
            this.chkshowLastyer.TabIndex = 0x21;
            this.chkshowLastyer.Text = "Show LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.CheckedChanged += new EventHandler(this.chkshowLastyer_CheckedChanged);
            this.imgSerch.BackColor = Color.Transparent;
            this.imgSerch.BackgroundImage = (Image) resources.GetObject("imgSerch.BackgroundImage");
            this.imgSerch.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgSerch.Location = new Point(0x350, 13);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new Size(0x1b, 0x12);
            this.imgSerch.TabIndex = 0x13;
            this.imgSerch.TabStop = false;
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Calibri", 10f, FontStyle.Bold);
            this.chkSelectAll.Location = new Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(0x4f, 0x15);
            this.chkSelectAll.TabIndex = 10;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            this.txtSerch.Location = new Point(0x2ec, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new Size(250, 0x15);
            this.txtSerch.TabIndex = 0x10;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            this.dataGridView1.AllowUserToAddRows = false;
            style1.BackColor = Color.FromArgb(0xff, 0xc0, 0xc0);
            style1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            style1.SelectionBackColor = Color.FromArgb(0xc0, 0xc0, 0xff);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = style1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(6, 0x25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(0xff, 0xc0, 0xc0);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(0xc0, 0xc0, 0xff);
            this.dataGridView1.Size = new Size(0x3d4, 0x1b4);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.btnTransport.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnTransport.ForeColor = Color.Purple;
            this.btnTransport.Location = new Point(0xb3, 0x2c1);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new Size(0x72, 0x1b);
            this.btnTransport.TabIndex = 0x16;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnjobworkReg.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnjobworkReg.ForeColor = Color.Purple;
            this.btnjobworkReg.Location = new Point(0x14e, 0x2b2);
            this.btnjobworkReg.Name = "btnjobworkReg";
            this.btnjobworkReg.Size = new Size(0x53, 0x2a);
            this.btnjobworkReg.TabIndex = 0x1d;
            this.btnjobworkReg.Text = "jobwork Reg.";
            this.btnjobworkReg.UseVisualStyleBackColor = true;
            this.btnjobworkReg.Visible = false;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.ClientSize = new Size(0x3fb, 0x2a0);
            base.Controls.Add(this.gbMain);
            base.Controls.Add(this.btnjobworkReg);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.btnTransport);
            base.KeyPreview = true;
            base.Name = "frmGPurchaseOBDEZAList";
            this.Text = "Purchase List";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.frmGPurchaseOBDEZAList_Load);
            base.Activated += new EventHandler(this.frmGPurchaseOBDEZAList_Activated);
            base.FormClosed += new FormClosedEventHandler(this.frmGPurchaseOBDEZAList_FormClosed);
            base.KeyPress += new KeyPressEventHandler(this.frmGPurchaseOBDEZAList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((ISupportInitialize) this.imgSerch).EndInit();
            ((ISupportInitialize) this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls; filling the combos, the columns and the data waits for the
        /// Activated event.
        /// </summary>
        public frmGPurchaseOBDEZAList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid columns from the "DBPurchaseGInvoiceList" layout through the grid
        /// helper, which receives the grid by reference. It must run before the first bind: with
        /// AutoGenerateColumns false the DataTable adds no columns of its own, so only the layout's
        /// columns show.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBPurchaseGInvoiceList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps an extra row at the bottom of the bound grid.
                // Set_Color_CalculateTotal fills that row with the column totals, and the
                // selection loops leave it out.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exception)
            {
                // The error text has the shape "Err ~ form ~ method() : message Source : source".
                // It is shown and written to the exception log, and each catch built this way
                // leaves the form running.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which clears the shared selections and replaces the global
        /// form instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes one invoice after several checks. Which row is meant depends on
        /// Program.oGlobal.CurrentRowFlag: "T" means exactly one ticked row, and anything else
        /// means the grid's current row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // In ticked mode, Get_Selected_Invoices counts ticks up to two and leaves GvId and
                // intRow on the last ticked row it saw.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref this.GvId);
                    // With no tick or more than one, every tick is cleared so the user starts
                    // again, and focus goes back to column 0 of the current row.
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, having no current row, or being on the bottom totals
                    // row, ends the click without a message.
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                // Set_Color_CalculateTotal paints column 1 LightYellow for rows whose IM_Year
                // differs from Program.CurrentYear, and such rows are refused here. The two
                // colours are compared by their ToString text.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                {
                    // The data layer decides whether the invoice may be deleted; true means it is
                    // blocked.
                    bool flag = this.ObjPurchaseDL.Validate_PurchaseDelete(this.GvId);
                    if (flag)
                    {
                        this.LogMessage = "Sorry... This Record Can Not Be Deleted.";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        return;
                    }
                    // True means this invoice has to be deleted from the other purchase list named
                    // in the message, not here.
                    bool flag2 = this.ObjPurchaseDL.Validate_PurchaseDelete_IsGST(this.GvId);
                    if (flag2)
                    {
                        this.LogMessage = "Sorry you can not edit or Delete this  Purchase here... " + Environment.NewLine;
                        this.LogMessage = this.LogMessage + " To edit or Delete this record please go to Invoice --> Purchase List. ";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                        return;
                    }
                    string str2 = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                    // Only Yes deletes; the question names the invoice by its IM_InvoiceNo.
                    switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + str2 + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            this.DELETE_Function();
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice whose id is in GvId, so callers must set GvId first, then reloads
        /// the grid so the row disappears and the totals are summed again. GvId keeps its value
        /// afterwards, so the next Activated sees it as positive, reloads once more and clears it.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);
                this.ObjPurchaseDL.DeletePurchase(this.GvId, "", "PurchaseInvoiceNew");
                this.LogMessage = "Record Deleted Successfully";
                MessageBox.Show(this.LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen invoice in the purchase entry form for editing. It uses the same row
        /// choice and the same other-year check as delete.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref this.GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                {
                    // True means a payment already exists against the bill; the user can still go
                    // on by answering Yes.
                    bool flag = this.ObjPurchaseDL.Validate_PurchaseEdit(this.GvId);
                    if (flag && (MessageBox.Show("Already Payment was done against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                    {
                        return;
                    }
                    // Invoices that this check flags are edited from the other purchase list, so
                    // only the message is shown.
                    bool flag2 = this.ObjPurchaseDL.Validate_PurchaseDelete_IsGST(this.GvId);
                    if (flag2)
                    {
                        this.LogMessage = "Sorry you can not edit or Delete this  Purchase here... " + Environment.NewLine;
                        this.LogMessage = this.LogMessage + " To edit or Delete this record please go to Invoice --> Purchase List. ";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    }
                    else
                    {
                        string str2 = this.dataGridView1["IM_CustRefNo", this.intRow].Value.ToString();
                        Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + str2);
                        // The entry form is created late-bound through dynamic, so its members are
                        // matched by name at run time. A missing member throws, and the catch
                        // below reports it.
                        dynamic new2 = this.Purchase_Entry();
                        // The flags, GvId and MdiParent are set before Show, so the form opens as
                        // a child of the same MDI window; the record itself is loaded only after
                        // the form is shown.
                        new2.SaveFlag = "Edit";
                        new2.Flag = "N";
                        new2.GvId = Convert.ToInt64(this.GvId.ToString());
                        new2.MdiParent = this.MdiParent;
                        new2.Show();
                        new2.Fill_ControlsWithData(this.GvId);
                        Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                    }
                }
                else
                {
                    MessageBox.Show("You can not edit this Record.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The GST purchase entry that GST Invoice > Purchase > Purchase New opens (the form its
        /// menu row names, as the main window resolves it): the screen that made the bill reads
        /// it back in its own columns.
        /// </summary>
        private dynamic Purchase_Entry()
        {
            // Looks up the menu row for the purchase entry, whose M_Form holds the form's class
            // name within this namespace. dr[0] expects at least one matching row.
            DataRow[] dr = Program.dtMenu.Select("M_Name = 'mnuPurchaseGInvoiceNew'");
            // Type.GetType with a name that is not assembly-qualified searches the calling
            // assembly and the core library. If it finds nothing it returns null, and
            // CreateInstance then throws.
            return Activator.CreateInstance(Type.GetType("ABM_6.Forms.GPurchase." + dr[0]["M_Form"]));
        }

        /// <summary>
        /// Once setup has run, this button is also the form's AcceptButton, so Enter can trigger
        /// the same query.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent commission form for the ticked invoices. It needs an agent filter to be
        /// set, and every ticked row must have PendingAmt 0 and an AgentName cell that is neither
        /// Green nor YellowGreen.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // The commission form is built for one agent, so the agent picker must hold a
                // selection first.
                if (this.alstAgent.SelId == 0L)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstAgent.Focus();
                }
                else
                {
                    bool flag = false;
                    string str = "";
                    int intSelRecs = 0;
                    // Returns the ids of all ticked rows, and sets flag when any of them still has
                    // an amount pending or a Green or YellowGreen agent cell.
                    str = this.Get_Selected_PaidInvoices(ref intSelRecs, ref flag);
                    int length = str.Length;
                    if (intSelRecs == 0)
                    {
                        MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (flag)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                            {
                                // UpdateAFlag "F" makes the next Activated, when the user comes
                                // back from the commission form, only reload the grid instead of
                                // resetting the filters.
                                this.UpdateAFlag = "F";
                                // DirectFlag, the id list and the agent id are handed to the
                                // commission form, which opens as a child of the same MDI window.
                                new ABM_6.Forms.InvoiceP.frmAgentcommNewPurchase { DirectFlag = "T", strChallanId = str, AgentId = this.alstAgent.SelId, MdiParent = this.MdiParent }.Show();
                                break;
                            }
                            case DialogResult.No:
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Counts ticked rows, ignoring the bottom totals row, and stops at the second tick, so
        /// intSelRecs ends as 0, 1 or 2. Each tick found writes its IM_Id to intID and its index to
        /// intRow. With ticks on rows 3 and 7, the count reaches 2 at row 7 and both values come
        /// from row 7. With no ticks, intID and intRow keep their previous values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (rowCount - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        this.intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the id list for the commission update from ticked rows that are visible and whose
        /// AgentName cell is not Green, joined with commas, for example "12,15". The trailing comma
        /// is cut off. No match gives an empty string, and an exception gives null after the
        /// message.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string str = "";
                intSelRecs = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num3 = 0L;
                        // Rows whose AgentName cell is Green are left out, so the percent update
                        // never touches them.
                        if (this.dataGridView1.Rows[i].Visible && (this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor != Color.Green))
                        {
                            num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str = str + num3.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Joins the IM_Id of every ticked row, visible or not, into the same comma-separated form.
        /// Result is only ever set to true here and never reset, so callers pass false in. True
        /// means at least one ticked row has a non-zero PendingAmt or a Green or YellowGreen
        /// AgentName cell. For example, ticked rows with pending amounts 0 and 150 give both ids
        /// and Result true.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                string str = "";
                intSelRecs = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        if ((Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value.ToString()) != 0.0) || ((this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green) || (this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen)))
                        {
                            Result = true;
                        }
                        long num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        str = str + num3.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Sends the chosen print entry to one of four print methods by comparing its text with the
        /// entries that Fill_ComboPrint adds; text that matches none of them prints nothing. There
        /// is no catch here because each print method has its own.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string text = this.cmbPrintList.Text.ToString();
            if (text == "PurchaseList")
            {
                this.Print_PurchaseInvoiceList();
            }
            else if ((text == "Supp Due List") || (text == "SuppWise Outstanding") || (text == "Till Date Supp Due List"))
            {
                this.Print_SuppDueList();
            }
            else if ((text == "GST Summary") || (text == "TCS Summary") || (text == "GST Summary-HSNDetails") || (text == "GST Summary-Details") || (text == "SuppWise GST Summary") || (text == "SuppWise GST Summary-Details"))
            {
                this.Print_GSTSummary();
            }
            else if (text == "PurchaseListDetail")
            {
                this.Print_PurchaseListdetail();
            }
        }

        /// <summary>
        /// Opens the chosen invoice in the purchase entry form with SaveFlag "View". The row choice
        /// is the same as for edit and delete, but there is no other-year or payment check.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref this.GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                dynamic new2 = this.Purchase_Entry();
                new2.SaveFlag = "View";
                new2.Flag = "N";
                new2.GvId = Convert.ToInt64(this.GvId.ToString());
                new2.MdiParent = this.MdiParent;
                new2.Show();
                new2.Fill_ControlsWithData(this.GvId);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Applies the typed commission percent to the ticked invoices. The data layer updates them
        /// from the id list, and the grid's IM_AgentCommPer cells are changed in place, so no
        /// reload is needed.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // Empty text, or exactly "0", is refused; a value such as "0.0" passes this check.
                if ((this.txtAgnetCommPer.Text.Length != 0) && (this.txtAgnetCommPer.Text != "0"))
                {
                    string str = "";
                    int intSelRecs = 0;
                    // Hidden rows and rows whose agent cell is Green are left out of the update.
                    str = this.Get_Selected_Invoices(ref intSelRecs);
                    if (intSelRecs > 0)
                    {
                        switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                            {
                                double num3 = 0.0;
                                num3 = Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());
                                this.ObjPurchaseDL.Update_AgentComm(str, num3);
                                MessageBox.Show("Update Record Saved Successfully .");
                                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                                {
                                    // Only ticked, visible rows whose agent cell is not Green are
                                    // updated on screen; the totals row is excluded by the loop bound.
                                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible && (this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor != Color.Green))
                                    {
                                        this.dataGridView1["IM_AgentCommPer", i].Value = this.txtAgnetCommPer.Text.ToString();
                                    }
                                }
                                // The box goes back to "0", so another update needs a new value
                                // first.
                                this.txtAgnetCommPer.Text = "0";
                                break;
                            }
                            case DialogResult.No:
                                break;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show("Add to Per First.");
                    this.txtAgnetCommPer.Focus();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each filter combo reloads the grid only once FilterFlag is "T". While Activated fills
        /// the combos the flag is "F", so selecting their first items does not start one query per
        /// combo.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the supplier picker, which Fill_InvoiceGridView then reads as CustId 0.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.alstSupplier.SelId = 0;
                this.alstSupplier.SelText = "";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same guard as the other filter combos, but without a local catch; Fill_InvoiceGridView
        /// reports its own errors.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InvoiceGridView();
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InvoiceGridView();
            }
        }

        private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the print list. btnPrint_Click and the print methods compare against these exact
        /// strings, so renaming an entry here means renaming it there too. The first entry is
        /// selected.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("PurchaseList");
                this.cmbPrintList.Items.Add("PurchaseListDetail");
                this.cmbPrintList.Items.Add("GST Summary");
                this.cmbPrintList.Items.Add("GST Summary-Details");
                this.cmbPrintList.Items.Add("GST Summary-HSNDetails");
                this.cmbPrintList.Items.Add("SuppWise GST Summary");
                this.cmbPrintList.Items.Add("SuppWise GST Summary-Details");
                this.cmbPrintList.Items.Add("TCS Summary");
                this.cmbPrintList.Items.Add("Supp Due List");
                this.cmbPrintList.Items.Add("SuppWise Outstanding");
                this.cmbPrintList.Items.Add("Till Date Supp Due List");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The first item "User", with value 0, stands for all users. Fill_InvoiceGridView checks
        /// the combo's Text against "User" rather than its value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new AmisysItem("User", 0L));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        this.CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Setting Text on this drop-down list selects the item with that text.
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the purchase accounts into cmbsales. The local table named dt is separate from the
        /// form's dt field.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dt = new DataTable();
                int num = 0;
                // The account groups and ids come from Program.oGlobal, and the call fills the
                // table by reference.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), 0L, 0L, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // them from the start.
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    this.cmbsales.DataSource = dt;
                }
                // Selects the first account. Fill_InvoiceGridView treats a selected value of 0 as
                // all accounts in the list.
                this.cmbsales.SelectedIndex = num;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the query from every filter control and binds the result. It returns without
        /// querying when the amount range is reversed; any other failure is shown and logged by the
        /// catch.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                this.ObjInvoiceFilter = new Weldano.InvoiceFilter();
                // The first item "User" means no user filter, which is sent as UserId 0.
                if (this.CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((AmisysItem) this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0L;
                }
                // The period's start and end are also kept on the form as yyyy-MM-dd text.
                this.strSDate = this.amPeriod.FromDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = this.amPeriod.FromDate;
                DateTime time2 = this.amPeriod.ToDate;
                this.strEDate = time2.ToString("yyyy-MM-dd");
                // ToDate is normally the period end. When payment days are typed, it becomes the
                // due date minus those days: a due date on the 30th with 10 days gives the 20th.
                // An empty box or "0" keeps the period end.
                if (this.txtPaymentDays.Text != "")
                {
                    if (this.txtPaymentDays.Text.ToString() != "0")
                    {
                        int num = int.Parse(this.txtPaymentDays.Text.ToString());
                        time2 = this.dtpDueDate.Value;
                        time2 = time2.AddDays((double) -num);
                    }
                }
                this.ObjInvoiceFilter.ToDate = time2;
                // DueDate always takes the picker value, which Activated resets to now.
                this.ObjInvoiceFilter.DueDate = this.dtpDueDate.Value;
                // Both range ends start as "0", and a missing side of a dash range keeps that
                // value.
                string text = "0";
                string str2 = "0";
                if (this.txtINvNO.Text.ToString() != "")
                {
                    string str3 = this.txtINvNO.Text.ToString();
                    // In range form, the part before the dash is the start unless the dash comes
                    // first, and the part after it is the end unless the dash comes last. "5-"
                    // leaves the end at "0", so the swap below makes the range 0 to 5.
                    if (str3.Contains("-"))
                    {
                        int length = str3.Length;
                        int index = str3.IndexOf("-");
                        if (index > 0)
                        {
                            text = str3.Substring(0, index);
                        }
                        if (length != (index + 1))
                        {
                            str2 = str3.Substring(index + 1);
                        }
                        string str4 = "";
                        // Ends typed backwards are swapped, so "25-10" becomes start 10 and end
                        // 25.
                        if (long.Parse(text) > int.Parse(str2))
                        {
                            str4 = text;
                            text = str2;
                            str2 = str4;
                        }
                        // The raw text goes to InvoiceNo, and each end is turned into the stored
                        // invoice number through the data layer's GetInvoiceNumber.
                        this.ObjInvoiceFilter.InvoiceNo = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjPurchaseDL.GetInvoiceNumber(long.Parse(text));
                        this.ObjInvoiceFilter.strEndNum = this.ObjPurchaseDL.GetInvoiceNumber(long.Parse(str2));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        text = this.txtINvNO.Text;
                        str2 = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.InvoiceNo = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjPurchaseDL.GetInvoiceNumber(long.Parse(text));
                        this.ObjInvoiceFilter.strEndNum = this.ObjPurchaseDL.GetInvoiceNumber(long.Parse(str2));
                    }
                }
                else
                {
                    // With no invoice filter, InvoiceNo is empty and the start and end numbers
                    // stay as the new filter object has them.
                    string str5 = "";
                    this.ObjInvoiceFilter.InvoiceNo = str5;
                }
                // A selected value of 0 sets SalesId to 0 and appends every AM_AccId in the combo,
                // the selected one included, to SalesAccIds. Items with ids 0, 41 and 42 give
                // "0,41,42" once the last comma is cut. Any other selected value sends only that
                // id.
                if (long.Parse(this.cmbsales.SelectedValue.ToString()) == 0L)
                {
                    this.ObjInvoiceFilter.SalesId = long.Parse(this.cmbsales.SelectedValue.ToString());
                    for (int num3 = 0; num3 < this.cmbsales.Items.Count; num3++)
                    {
                        DataRowView item = (DataRowView) this.cmbsales.Items[num3];
                        DataRow row = item.Row;
                        string str6 = row["AM_AccId"].ToString();
                        this.ObjInvoiceFilter.SalesAccIds = this.ObjInvoiceFilter.SalesAccIds + str6.ToString() + ",";
                    }
                    if (this.ObjInvoiceFilter.SalesAccIds.Length > 0)
                    {
                        this.ObjInvoiceFilter.SalesAccIds = this.ObjInvoiceFilter.SalesAccIds.Substring(0, this.ObjInvoiceFilter.SalesAccIds.Length - 1);
                    }
                }
                else
                {
                    this.ObjInvoiceFilter.SalesAccIds = this.cmbsales.SelectedValue.ToString();
                }
                // The combined first entry sends an empty CashCredit.
                if (this.cmbCashCredit.Text == "Cash")
                {
                    this.ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (this.cmbCashCredit.Text == "Credit")
                {
                    this.ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    this.ObjInvoiceFilter.CashCredit = "";
                }
                // TaxTypeId is the fixed value 10 for every query from this list.
                this.ObjInvoiceFilter.TaxTypeId = 10L;
                // Picker selections go in as ids, and 0 means nothing was chosen.
                this.ObjInvoiceFilter.CustId = this.alstSupplier.SelId;
                this.ObjInvoiceFilter.AgentId = this.alstAgent.SelId;
                // City, and the other text filters below, send an empty string when their box is
                // blank.
                if (this.txtCity.Text != "")
                {
                    this.ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.City = "";
                }
                if (this.txtPurNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.CustRefNo = this.txtPurNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.CustRefNo = "";
                }
                // An amount bound of -1 means no bound. A lone "." in either box drops that bound.
                // If from is greater than to, a message is shown and the query does not run.
                if ((this.txtAmountFrom.Text.Length > 0) && (this.txtAmountTo.Text.Length > 0))
                {
                    if ((this.txtAmountFrom.Text == ".") || (this.txtAmountTo.Text == "."))
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1.0;
                    }
                    else if (Convert.ToDouble(this.txtAmountFrom.Text.ToString()) > Convert.ToDouble(this.txtAmountTo.Text.ToString()))
                    {
                        MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                        this.txtAmountFrom.Focus();
                        return;
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                    }
                }
                else if (this.txtAmountFrom.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                }
                else
                {
                    this.ObjInvoiceFilter.AmountFrom = -1.0;
                }
                // AmountTo follows the AmountFrom rules. With both boxes filled it takes the To
                // box, unless either holds a lone "."; with only To filled it takes that box;
                // otherwise it is -1. For example, From "100" and To "500" send 100 and 500, while
                // From "100" with To empty sends 100 and -1.
                if ((this.txtAmountFrom.Text.Length > 0) && (this.txtAmountTo.Text.Length > 0))
                {
                    if ((this.txtAmountFrom.Text == ".") || (this.txtAmountTo.Text == "."))
                    {
                        this.ObjInvoiceFilter.AmountTo = -1.0;
                    }
                    else if (Convert.ToDouble(this.txtAmountTo.Text.ToString()) < Convert.ToDouble(this.txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        this.txtAmountTo.Focus();
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                    }
                }
                else if (this.txtAmountTo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                }
                else
                {
                    this.ObjInvoiceFilter.AmountTo = -1.0;
                }
                // The delivery place filter comes from txtTransport.
                if (this.txtTransport.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.DeliveryAt = this.txtTransport.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.DeliveryAt = "";
                }
                if (this.cmbPaidType.Text == "----All---")
                {
                    this.ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    this.ObjInvoiceFilter.BillType = this.cmbPaidType.Text.ToString();
                }
                if (this.chkshowLastyer.Checked)
                {
                    this.ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    this.ObjInvoiceFilter.LastYearFlag = "F";
                }
                // DateWise and AmiMonthId come straight from the period control.
                this.ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                this.ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                if (this.cmbRegisterd.Text == "--ALL--")
                {
                    this.ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    this.ObjInvoiceFilter.GstInvoiceType = this.cmbRegisterd.Text.ToString();
                }
                if (this.cmbLocalOutStation.Text == "Local")
                {
                    this.ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (this.cmbLocalOutStation.Text == "OutStation")
                {
                    this.ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    this.ObjInvoiceFilter.LocalOutStation = "";
                }
                // Paid bills send 'T'. Unpaid and due bills both send 'P' and are told apart by
                // their BillType text. The all-bills entry sends 'F'.
                if (this.cmbPaidType.Text == "Paid Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'T';
                }
                else if (this.cmbPaidType.Text == "UnPaid Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'P';
                }
                else if (this.cmbPaidType.Text == "Due Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    this.ObjInvoiceFilter.Cleared = 'F';
                }
                // The first entry leaves CommFlag as the new filter object has it; any other entry
                // except "Rate" sends Q.
                if (this.cmbComm.Text != "----All---")
                {
                    if (this.cmbComm.Text == "Rate")
                    {
                        this.ObjInvoiceFilter.CommFlag = "R";
                    }
                    else
                    {
                        this.ObjInvoiceFilter.CommFlag = "Q";
                    }
                }
                // The rows about to be bound carry no ticks, so Select All is cleared to match.
                this.chkSelectAll.Checked = false;
                // FillGV runs the query with the filter just built and recolours the grid.
                this.FillGV(this.ObjInvoiceFilter);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Has the data layer fill a new DataTable by reference, binds it, and then applies the
        /// colours and totals. The order matters: the colouring reads grid cells, so it can only
        /// run after binding, and the table is kept in dt for the totals and the search box.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dt = new DataTable();
                this.ObjPurchaseDL.ReadAll_PurchaseList_DataTable_AfterLockdown(ref this.dt, ObjInvoiceFilter);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                this.Set_Color_CalculateTotal();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, including when the user comes back from a form
        /// this one opened. A positive GvId, as view, edit and delete leave it, means only a reload
        /// is needed. Otherwise UpdateAFlag chooses between a plain reload after the commission
        /// form and a full setup. UpdateAFlag stays "T" after a full setup, so each later pass
        /// through that branch resets the filters again.
        /// </summary>
        private void frmGPurchaseOBDEZAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Payment days are cleared and the due date is set to now on every activation, so
                // a reload from here uses the period end as ToDate.
                this.txtPaymentDays.Text = "";
                this.dtpDueDate.Value = DateTime.Now;
                // intRow starts at 0 and only ever receives row indexes, so in practice this test
                // rests on GvId.
                if ((this.intRow >= 0) && (this.GvId > 0L))
                {
                    this.Fill_InvoiceGridView();
                    // Both values are cleared, so the next activation takes the other branch.
                    this.intRow = 0;
                    this.GvId = 0L;
                }
                else
                {
                    this.FilterFlag = "F";
                    if (this.UpdateAFlag == "T")
                    {
                        this.FilterFlag = "F";
                        // From here on, Enter runs btnFilter and Escape runs btnCancel.
                        base.AcceptButton = this.btnFilter;
                        base.CancelButton = this.btnCancel;
                        // The columns must exist before the first bind below.
                        this.AddColumns();
                        // These are company INI settings for this list. Period "M" opens
                        // month-wise; anything else (the default is "D") opens date-wise over the
                        // last PeriodDays days, which defaults to 7.
                        string period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "Period", "D");
                        int num2 = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "PeriodDays", "7"));
                        if (period == "M")
                        {
                            // Both dates are set to now, then Period is set to DATEWISE and then
                            // to MONTHWISE, so the control ends in month-wise mode.
                            this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            this.amPeriod.Period = "DATEWISE";
                            this.amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            this.amPeriod.Period = "DATEWISE";
                            string str2 = DateTime.Now.Month.ToString();
                            string str3 = DateTime.Now.Year.ToString();
                            int day = DateTime.Now.Day;
                            // The from-date goes back PeriodDays days (7 by default) but is
                            // clamped to the 1st of the current month. For example, on day 20 with
                            // 7 days it becomes 13/month/year; on day 5 it becomes 01/month/year.
                            // The string is day/month/year and is parsed with that exact
                            // format, independent of the current culture.
                            string s = (day > num2) ? (day - num2) + "/" + str2 + "/" + str3 : "01/" + str2 + "/" + str3;
                            this.amPeriod.FromDate = DateTime.ParseExact(s, "d/M/yyyy", CultureInfo.InvariantCulture);
                            this.amPeriod.ToDate = DateTime.Now;
                        }
                        this.chkPrintPreview.Checked = true;
                        // The combos are refilled while FilterFlag is "F", so selecting their
                        // first items here starts no query.
                        this.cmbPaidType.Items.Clear();
                        this.cmbPaidType.Items.Add("----All Bills----");
                        this.cmbPaidType.Items.Add("Paid Bills");
                        this.cmbPaidType.Items.Add("UnPaid Bills");
                        this.cmbPaidType.Items.Add("Due Bills");
                        this.cmbPaidType.Text = this.cmbPaidType.Items[0].ToString();
                        this.cmbCashCredit.Items.Clear();
                        this.cmbCashCredit.Items.Add("Cash/Credit");
                        this.cmbCashCredit.Items.Add("Cash");
                        this.cmbCashCredit.Items.Add("Credit");
                        this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                        this.cmbComm.Items.Clear();
                        this.cmbComm.Items.Add("----All---");
                        this.cmbComm.Items.Add("Rate");
                        this.cmbComm.Items.Add("Qty");
                        this.cmbComm.Text = this.cmbComm.Items[0].ToString();
                        this.cmbLocalOutStation.Items.Clear();
                        this.cmbLocalOutStation.Items.Add("Local & OutStation");
                        this.cmbLocalOutStation.Items.Add("Local");
                        this.cmbLocalOutStation.Items.Add("OutStation");
                        this.cmbLocalOutStation.Text = this.cmbLocalOutStation.Items[0].ToString();
                        this.cmbRegisterd.Items.Clear();
                        this.cmbRegisterd.Items.Add("--ALL--");
                        this.cmbRegisterd.Items.Add("Registered");
                        this.cmbRegisterd.Items.Add("UnRegistered");
                        this.cmbRegisterd.Items.Add("Composition");
                        this.cmbRegisterd.Text = this.cmbRegisterd.Items[0].ToString();
                        // The sales and user combos are filled first because Fill_InvoiceGridView
                        // reads cmbsales.SelectedValue and CmbUser.Text. FilterFlag turns "T" only
                        // after this first query.
                        this.fill_comboSales();
                        this.Fill_ComboUser();
                        this.Fill_InvoiceGridView();
                        this.Fill_ComboPrint();
                        this.FilterFlag = "T";
                    }
                    else
                    {
                        this.UpdateAFlag = "T";
                        this.Fill_InvoiceGridView();
                    }
                    // The shared context menu is cleared and refilled with this form's handlers,
                    // then attached to the grid, so right-click View, Edit, Delete and Print act
                    // on this list.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(this.btnView_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
                    this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    this.amPeriod.Focus();
                    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids. It then puts a new
        /// instance of this form, not yet shown, into Program.frmZGPurchaseList, so that reference
        /// does not keep the closed form.
        /// </summary>
        private void frmGPurchaseOBDEZAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZGPurchaseList = new frmGPurchaseOBDEZAList();
        }

        /// <summary>
        /// With KeyPreview on, key presses come here first: Enter reloads the grid from any
        /// control, and Escape makes sure btnCancel is the CancelButton.
        /// </summary>
        private void frmGPurchaseOBDEZAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\x001b')
                {
                    base.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == '\r')
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights only; the data setup lives in Activated, which
        /// runs after the first Load.
        /// </summary>
        private void frmGPurchaseOBDEZAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints one of the GST or TCS summaries for the ticked, visible rows. The report file is
        /// chosen by the print list text, and the parameters carry the id list, the period as text
        /// and the invoice type as a sub-header.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string str = "";
                int num = this.dataGridView1.Rows.Count - 1;
                DateTime time = this.amPeriod.FromDate;
                DateTime time2 = this.amPeriod.ToDate;
                int index = 0;
                // Ticked rows that are hidden are left out of the id list.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num4 = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            num4 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            str = str + num4.ToString() + ",";
                            index++;
                        }
                    }
                }
                if (index <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    string str2 = "Y";
                    ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                    if (this.cmbPrintList.Text == "GST Summary")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummary.rpt";
                    }
                    else if (this.cmbPrintList.Text == "TCS Summary")
                    {
                        viewer.ReportName = "rptPurchaseTCSSummary.rpt";
                    }
                    else if (this.cmbPrintList.Text == "GST Summary-Details")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummaryDetails.rpt";
                    }
                    else if (this.cmbPrintList.Text == "GST Summary-HSNDetails")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummaryHSNDetails.rpt";
                    }
                    else if (this.cmbPrintList.Text == "SuppWise GST Summary")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummary_Supp.rpt";
                    }
                    else if (this.cmbPrintList.Text == "SuppWise GST Summary-Details")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummaryDetails_Supp.rpt";
                    }
                    else if (this.cmbPrintList.Text == "GST Summary1")
                    {
                        viewer.ReportName = "rptPurchaseGSTSummary1.rpt";
                    }
                    // Header and the FromDate and ToDate parameters use the current culture's
                    // short date format.
                    string str3 = "From :  " + time.ToShortDateString() + "   To :  " + time2.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0L, str2, 0.0));
                    list.Add(new AmisysItem("strIds1", 0L, str, 0.0));
                    list.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    list.Add(new AmisysItem("Header", 0L, str3, 0.0));
                    list.Add(new AmisysItem("FromDate", 0L, time.ToShortDateString(), 0.0));
                    list.Add(new AmisysItem("ToDate", 0L, time2.ToShortDateString(), 0.0));
                    // SubHeader is the chosen invoice type, or empty for "--ALL--".
                    if (this.cmbRegisterd.Text != "--ALL--")
                    {
                        list.Add(new AmisysItem("SubHeader", 0L, this.cmbRegisterd.Text.ToString(), 0.0));
                    }
                    else
                    {
                        list.Add(new AmisysItem("SubHeader", 0L, "", 0.0));
                    }
                    viewer.ParameterList = list;
                    viewer.Show();
                    // After the viewer opens, Select All and every tick, the bottom row's
                    // included, are cleared.
                    this.chkSelectAll.Checked = false;
                    for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the purchase list report for the ticked, visible rows. A row whose IM_CustRefNo
        /// is exactly "reference" goes into a separate list, and only the ids of the other rows are
        /// sent as strIds1.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                string str = "";
                string str2 = "";
                DateTime time = this.amPeriod.FromDate;
                DateTime time2 = this.amPeriod.ToDate;
                int num = this.dataGridView1.Rows.Count - 1;
                int index = 0;
                int num4 = 0;
                // The id arrays are sized to the data rows, one less than Rows.Count.
                long[] numArray = new long[num];
                long[] numArray2 = new long[num];
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num7 = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            // IM_CustRefNo is checked for null before ToString, so a row without
                            // that value counts as an ordinary row.
                            if ((this.dataGridView1["IM_CustRefNo", i].Value != null) && (this.dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference"))
                            {
                                num7 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                str2 = str2 + num7.ToString() + ",";
                                numArray2[num4] = num7;
                                num4++;
                            }
                            else
                            {
                                num7 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                str = str + num7.ToString() + ",";
                                numArray[index] = num7;
                                index++;
                            }
                        }
                    }
                }
                // The selection message appears only when neither list got an id.
                if ((index <= 0) && (num4 <= 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    if (str2.Length > 0)
                    {
                        str2 = str2.Substring(0, str2.Length - 1);
                    }
                    string str3 = "Y";
                    // With Address decides HeaderVisible, Y or N.
                    if (this.chkWithAddress.Checked)
                    {
                        str3 = "Y";
                    }
                    else
                    {
                        str3 = "N";
                    }
                    ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer {
                        ReportName = "rptPurchaseList.rpt"
                    };
                    string str4 = "From :  " + time.ToShortDateString() + "   To :  " + time2.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0L, str3, 0.0));
                    list.Add(new AmisysItem("strIds1", 0L, str, 0.0));
                    // OrderBy is the fixed value "D".
                    list.Add(new AmisysItem("OrderBy", 0L, "D", 0.0));
                    list.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    list.Add(new AmisysItem("Header", 0L, str4, 0.0));
                    viewer.ParameterList = list;
                    viewer.Show();
                    this.chkSelectAll.Checked = false;
                    for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail report for the ticked, visible rows, but refuses the whole print when
        /// any of them has IM_CustRefNo "reference".
        /// </summary>
        public void Print_PurchaseListdetail()
        {
            try
            {
                string str = "";
                int num = this.dataGridView1.Rows.Count - 1;
                // This first pass only looks for such rows, stopping at the first one before
                // anything is collected.
                for (int i = 0; i < num; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && (this.dataGridView1.Rows[i].Visible && ((this.dataGridView1["IM_CustRefNo", i].Value != null) && (this.dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference"))))
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                DateTime time = this.amPeriod.FromDate;
                DateTime time2 = this.amPeriod.ToDate;
                int index = 0;
                long[] numArray = new long[num];
                // The second pass collects ids from all rows, the bottom one included, as the
                // other print methods do.
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value))
                    {
                        long num4 = 0L;
                        if (this.dataGridView1.Rows[j].Visible)
                        {
                            num4 = long.Parse(this.dataGridView1["IM_Id", j].Value.ToString());
                            str = str + num4.ToString() + ",";
                            numArray[index] = num4;
                            index++;
                        }
                    }
                }
                if (index <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (str.Length > 0)
                    {
                        str = str.Substring(0, str.Length - 1);
                    }
                    string str2 = "Y";
                    if (this.chkWithAddress.Checked)
                    {
                        str2 = "Y";
                    }
                    else
                    {
                        str2 = "N";
                    }
                    ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer {
                        ReportName = "rptPurchaseDetailsList.rpt"
                    };
                    string str3 = "From :  " + time.ToShortDateString() + "   To :  " + time2.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0L, str2, 0.0));
                    list.Add(new AmisysItem("strIds1", 0L, str, 0.0));
                    list.Add(new AmisysItem("OrderBy", 0L, "D", 0.0));
                    list.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    list.Add(new AmisysItem("Header", 0L, str3, 0.0));
                    viewer.ParameterList = list;
                    viewer.Show();
                    this.chkSelectAll.Checked = false;
                    for (int k = 0; k < this.dataGridView1.Rows.Count; k++)
                    {
                        this.dataGridView1[0, k].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints a supplier due report for the ticked, visible rows. "Supp Due List" and "Till
        /// Date Supp Due List" have their own report files. Any other entry that reaches here,
        /// which from btnPrint_Click is "SuppWise Outstanding", uses rptSuppDueListL.rpt.
        /// </summary>
        private void Print_SuppDueList()
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count - 1;
                DateTime time = this.amPeriod.FromDate;
                DateTime time2 = this.amPeriod.ToDate;
                int index = 0;
                long[] numArray = new long[rowCount];
                string str = "";
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num4 = 0L;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            num4 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            numArray[index] = num4;
                            str = str + num4.ToString() + ",";
                            index++;
                        }
                    }
                }
                if (index <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // At least one id was collected, so there is a trailing comma to cut.
                    str = str.Substring(0, str.Length - 1);
                    string str2 = "Y";
                    if (this.chkWithAddress.Checked)
                    {
                        str2 = "Y";
                    }
                    else
                    {
                        str2 = "N";
                    }
                    string str3 = "N";
                    // PymtDaysFlag follows the With PymtDays box, Y or N.
                    if (this.chkWithPymtDays.Checked)
                    {
                        str3 = "Y";
                    }
                    else
                    {
                        str3 = "N";
                    }
                    ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                    if (this.cmbPrintList.Text == "Supp Due List")
                    {
                        viewer.ReportName = "rptSuppDueList.rpt";
                    }
                    else if (this.cmbPrintList.Text == "Till Date Supp Due List")
                    {
                        viewer.ReportName = "rptTillDateSupplierDueList.rpt";
                    }
                    else
                    {
                        viewer.ReportName = "rptSuppDueListL.rpt";
                    }
                    string str4 = "From :  " + time.ToShortDateString() + "   To :  " + time2.ToShortDateString();
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0L, str2, 0.0));
                    list.Add(new AmisysItem("strIds1", 0L, str, 0.0));
                    list.Add(new AmisysItem("PymtDaysFlag", 0L, str3, 0.0));
                    list.Add(new AmisysItem("OrderBy", 0L, "D", 0.0));
                    list.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    list.Add(new AmisysItem("Header", 0L, str4, 0.0));
                    // Todate is also sent as yyyy-MM-dd text, separate from the culture-formatted
                    // Header.
                    string str5 = this.amPeriod.ToDate.ToString("yyyy-MM-dd");
                    list.Add(new AmisysItem("Todate", 0L, str5.ToString(), 0.0));
                    viewer.ParameterList = list;
                    viewer.Show();
                    this.chkSelectAll.Checked = false;
                    for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Colours each data row by payment state, fills DueDays for unpaid rows, marks rows from
        /// other years, and writes column sums into the bottom row. The AgentName and column 1
        /// colours set here are read back by the commission and edit/delete code, so changing a
        /// colour here changes those rules too.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    if ((this.dataGridView1.Rows.Count - 1) != i)
                    {
                        // Fully paid or cash bills (PendingAmt 0 or less, or IM_CashCredit "Cash")
                        // are LightGreen. If IT_RefId is filled, the AgentName cell turns Green
                        // when IT_RefId equals the row's IM_Id, or YellowGreen when IM_CommAmt is
                        // above 0.
                        if ((Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value.ToString()) <= 0.0) || (this.dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash"))
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            if ((this.dataGridView1["IT_RefId", i].Value != null) && (this.dataGridView1["IT_RefId", i].Value.ToString() != ""))
                            {
                                if (this.dataGridView1["IM_Id", i].Value.ToString() == this.dataGridView1["IT_RefId", i].Value.ToString())
                                {
                                    this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.Green;
                                }
                                else if (((this.dataGridView1["IM_CommAmt", i].Value != null) && (this.dataGridView1["IM_CommAmt", i].Value.ToString() != "")) && (Convert.ToDouble(this.dataGridView1["IM_CommAmt", i].Value) > 0.0))
                                {
                                    this.dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor = Color.YellowGreen;
                                }
                            }
                        }
                        else if (Convert.ToDouble(this.dataGridView1["PendingAmt", i].Value) < Convert.ToDouble(this.dataGridView1["IM_BillAmt", i].Value))
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            // Unpaid bills are LightPink and get DueDays, counted from IM_Date to
                            // now. With With PymtDays ticked, only the days beyond IM_PymtDays
                            // count: a bill 45 days old with 30 payment days shows 15, and one 20
                            // days old shows 0. With the box unticked, the 45-day bill shows 45.
                            TimeSpan span = DateTime.Now - Convert.ToDateTime(this.dataGridView1["IM_Date", i].Value.ToString());
                            int num2 = 0;
                            if (this.chkWithPymtDays.Checked)
                            {
                                if (span.Days > int.Parse(this.dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    num2 = span.Days - int.Parse(this.dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                num2 = span.Days;
                            }
                            this.dataGridView1["DueDays", i].Value = num2;
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                        // A positive PrAmt paints the first eight cells dark blue with white text;
                        // a cell's own style takes precedence over the row colour set above.
                        if (Convert.ToDouble(this.dataGridView1["PrAmt", i].Value) > 0.0)
                        {
                            this.dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // Rows whose IM_Year is not Program.CurrentYear get LightYellow in the
                        // first four cells. This is set after the dark blue, so those cells end up
                        // yellow. btnEdit_Click and btnDelete_Click refuse rows whose column 1 is
                        // LightYellow.
                        if (this.dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            this.dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Each total is summed over the form's dt table, so rows hidden in the grid still
                // count. Compute returns DBNull when there is nothing to sum, and its text is
                // empty, so that total is left alone.
                if ((this.dt.Compute("Sum(IM_BillAmt)", "") != null) && (this.dt.Compute("Sum(IM_BillAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_BillAmt)", "");
                }
                if ((this.dt.Compute("Sum(IM_GTotalAmt01)", "") != null) && (this.dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GTotalAmt01", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if ((this.dt.Compute("Sum(IM_GDiscAmt)", "") != null) && (this.dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GDiscAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if ((this.dt.Compute("Sum(IM_GTaxable)", "") != null) && (this.dt.Compute("Sum(IM_GTaxable)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GTaxable", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTaxable)", "");
                }
                if ((this.dt.Compute("Sum(IM_GCGST)", "") != null) && (this.dt.Compute("Sum(IM_GCGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GCGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GCGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GSGST)", "") != null) && (this.dt.Compute("Sum(IM_GSGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GSGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GSGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GIGST)", "") != null) && (this.dt.Compute("Sum(IM_GIGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GIGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GIGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GST)", "") != null) && (this.dt.Compute("Sum(IM_GST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GST)", "");
                }
                if ((this.dt.Compute("Sum(Mtrs)", "") != null) && (this.dt.Compute("Sum(Mtrs)", "").ToString() != ""))
                {
                    this.dataGridView1["Mtrs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Mtrs)", "");
                }
                if ((this.dt.Compute("Sum(RcvdAmount)", "") != null) && (this.dt.Compute("Sum(RcvdAmount)", "").ToString() != ""))
                {
                    this.dataGridView1["RcvdAmount", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RcvdAmount)", "");
                }
                if ((this.dt.Compute("Sum(PendingAmt)", "") != null) && (this.dt.Compute("Sum(PendingAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["PendingAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(PendingAmt)", "");
                }
                if ((this.dt.Compute("Sum(PrAMt)", "") != null) && (this.dt.Compute("Sum(PrAMt)", "").ToString() != ""))
                {
                    this.dataGridView1["PrAMt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(PrAMt)", "");
                }
                // The bottom row takes the totals-row colours from Program.
                this.dataGridView1.Focus();
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Positions and sizes the agent list relative to gbWork. It limits the list to the agent
        /// and supplier-agent account groups, joined into a comma-separated GrpNo.
        /// </summary>
        private void alstAgent_ShowList()
        {
            this.alstAgent.X_Axis = this.gbWork.Location.X + 610;
            this.alstAgent.Y_Axis = this.gbWork.Location.Y + 110;
            this.alstAgent.objCmp = Program.MyCmp2;
            this.alstAgent.W_Width = 420;
            this.alstAgent.H_Height = 350;
            this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
            this.alstAgent.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Picking an agent reloads the grid at once; unlike the combos, there is no FilterFlag
        /// check.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            this.Fill_InvoiceGridView();
        }

        /// <summary>
        /// Enter in the supplier picker moves focus on with a simulated Tab.
        /// </summary>
        private void alstFilter_KeyPress(object o, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Picking a supplier reloads the grid with the new CustId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same size as the agent list but 210 pixels further left (400 instead of 610), and
        /// limited to the supplier group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                this.alstSupplier.X_Axis = this.gbWork.Location.X + 400;
                this.alstSupplier.Y_Axis = this.gbWork.Location.Y + 110;
                this.alstSupplier.objCmp = Program.MyCmp2;
                this.alstSupplier.W_Width = 420;
                this.alstSupplier.H_Height = 350;
                this.alstSupplier.strSectionName = "UserAccountList12";
                this.alstSupplier.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every row above the bottom totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount;
                if (this.chkSelectAll.Checked)
                {
                    rowCount = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < (rowCount - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!this.chkSelectAll.Checked)
                {
                    rowCount = this.dataGridView1.Rows.Count;
                    for (int j = 0; j < (rowCount - 1); j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Last-year records need a new query, so the grid reloads at once.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// DueDays is worked out while colouring, so changing this box reloads and recolours the
        /// grid.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InvoiceGridView();
        }

        /// <summary>
        /// Opens the grid for editing only while the current cell is in column 0 and not on the
        /// bottom row, so ticks can be toggled but data and totals cannot be typed over. Entering
        /// column 3 of any row, or column 0 of the totals row, makes the grid read-only again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
                int num = this.dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                if ((columnIndex == 0) && (rowIndex != (num - 1)))
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reapplies the row colours and totals after a column header click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Opens the transaction dialog modally for the current row's invoice, passing its id,
        /// number, date, CustName, bill amount and the table name "purchase_transaction". A row
        /// with an empty IM_Id opens nothing. This catch shows the message but does not write the
        /// log.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction transaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                int index = currentRow.Index;
                if ((this.dataGridView1["IM_Id", index].Value != null) && (this.dataGridView1["IM_Id", index].Value.ToString() != ""))
                {
                    long id = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                    transaction.Id = id;
                    transaction.InvoiceNum = this.dataGridView1["IM_InvoiceNo", index].Value.ToString();
                    transaction.InvDate = Convert.ToDateTime(this.dataGridView1["IM_Date", index].Value.ToString());
                    transaction.AccName = this.dataGridView1["CustName", index].Value.ToString();
                    transaction.Amt = this.dataGridView1["IM_BillAmt", index].Value.ToString();
                    transaction.TableName = "purchase_transaction";
                    transaction.StartPosition = FormStartPosition.CenterParent;
                    transaction.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(" Err  ~ PuchaseList ~  dataGridView1_DoubleClick : " + exception.Message);
            }
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void label52_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets through digits, dots and backspace; setting Handled to true drops any other key.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '\b') && (e.KeyChar != '.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// A key press in the city box opens a list of keywords read with FillList(2) instead of
        /// typing into the box. A letter key (KeyValue 0x41 to 0x5A, A to Z) becomes the list's
        /// starting text. The chosen text is put in the box, whose TextChanged reloads the grid,
        /// and then a Tab moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList {
                    strKeyCode = "City",
                    Text = "City",
                    intKeyNo = 2L
                };
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 0x5a))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list2 = new List<Keyword>();
                list2 = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long) list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.gbWork.Location.X + 260;
                list.Y_Axis = this.gbWork.Location.Y;
                list.W_Width = 300;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                this.txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Every change of the text, whether typed or set from the list, reruns the query.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and a single dash. Once the text contains a dash, further
        /// dashes are refused, so "12-15" can be typed but "12-15-18" cannot.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtINvNO.Text.Contains("-"))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b')) && (e.KeyChar != '-'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace only, so Fill_InvoiceGridView can parse the days with int.Parse.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// An empty search box gets its prompt text back and the grid is rebound to a view of the
        /// full table. The row colours and the totals row are then applied again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    // The prompt text matches the check in txtSerch_TextChanged, so setting it
                    // here starts no search.
                    this.txtSerch.Text = "type what you looking";
                    DataView dataSource = new DataView(this.dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dataSource;
                    this.Set_Color_CalculateTotal();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// On each change the search helper receives the grid, the box and the form's table by
        /// reference; the prompt text is skipped.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (this.txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        /// <summary>
        /// Works like the city box, using the delivery keywords from FillList(11), but leaves focus
        /// in the box afterwards.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList {
                    strKeyCode = "DeliveryAt",
                    Text = "Delievery At",
                    intKeyNo = 11L
                };
                if ((e.KeyValue >= 0x41) && (e.KeyValue <= 0x5a))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> list2 = new List<Keyword>();
                list2 = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long) list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.gbWork.Location.X + 530;
                list.Y_Axis = this.gbWork.Location.Y;
                list.W_Width = 300;
                list.H_Height = 350;
                list.ShowDialog();
                AmisysItem selItem = list.SelItem;
                this.txtTransport.Text = selItem.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each text change, including the one set from the delivery list, reruns the query.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
