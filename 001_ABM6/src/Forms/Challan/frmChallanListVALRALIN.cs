/*
 * Lists delivery challans in a grid, filtered by period, party, challan number range, LR number,
 * city, transport, amount range, received flag and user. From the list the user can edit, delete,
 * mark received, print, or turn ticked challans into an invoice or GST invoice. Each activation
 * either refreshes the one row that was just edited, or rebuilds the columns, filter combos and
 * INI defaults and reloads the whole list through Fill_InviceGridView, which copies the controls
 * into one shared InvoiceFilter and passes it to FillGV. FillGV writes one row per challan read
 * through ChallanDL, FillGV_BYBillWise hides rows by the Qty combo, and Calculate_BillTotal
 * renumbers the visible rows and writes sums into the last row. Actions take their challans from
 * the ticked column or from the current row, and most print paths clear and refill a report table
 * through ChallanDL before printing directly or previewing.
 */
namespace ABM_6.Forms.Challan
{
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ABM_6;
    using ABM_6.Forms.GInvoice;
    using ABM_6.Forms.Invoice;
    using ABM_6.MDI;
    using ABM_6.Reports.Master;
    using ABM6_Challan;
    using ABM6_Invoice;
    using ABM6_Item;
    using ABM6_Challan.DataLayer;
    using ABM6_Challan.Defination;
    using ABM6_Invoice.Defination;
    using Properties;

    /// <summary>
    /// Most of the form's state lives in the grid: column 2 holds the challan Id, column 35 the
    /// received flag and column 36 the cleared flag, and the last row holds the totals. GvId,
    /// intRow and SaveFlag carry the row chosen for editing from btnEdit_Click to the next
    /// Activated event.
    /// </summary>
    public class frmChallanListVALRALIN : Form
    {
        private ComboBox cmbFilter;
        private IContainer components = null;
        private Panel pnlFooter;
        private Button btnFilter;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label3;
        private TextBox txtInvoiceNo;
        private CheckBox chkSelectAll;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private CheckBox chkPrintPreview;
        private ComboBox cmbInvoiceType;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbPaidType;
        private Label label2;
        private TextBox txtCity;
        private Label label14;
        /// <summary>
        /// Set to "F" while Activated rebuilds the combos and reloads, then set to "T". The
        /// received, user and city handlers refilter only when it is "T", so filling their items
        /// does not start a reload for each one.
        /// </summary>
        public string FilterFlag = "F";
        private CheckBox chkwithRate;
        private Button btnPrint1;
        /// <summary>
        /// Comma-separated Ids of the ticked, visible challans, built by Get_Selected_Invoices when
        /// an invoice is generated and handed to the invoice form. Activated resets it to empty
        /// after a full reload.
        /// </summary>
        private string strInvoicesList = "";
        private ObbeNix.ObbeNixGrid alstFilter;
        /// <summary>
        /// One filter object reused for every query. Fill_InviceGridView overwrites its fields from
        /// the controls before each FillGV call, so a field it does not assign on a given path
        /// keeps the value from the previous query.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Data access for challans and the report tables, created with Program.MyCmp2 and
        /// Program.oGlobal when the form is constructed.
        /// </summary>
        private ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        private Button btndirectInvoice;
        private Button btnPrintList;
        private Button btnTransport;
        private Label label12;
        private Label label10;
        private Label label15;
        private ComboBox cmbyesno;
        public long InvoiceId;
        /// <summary>
        /// Id of the challan an action works on. Edit, Delete and Rcvd set it from grid column 2,
        /// DELETE_Function reads it, and Activated tests it with SaveFlag to refresh just that row
        /// after an edit.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid index of the row an action works on. Update_Fill_GridView and DELETE_Function use
        /// it instead of looking the row up by Id, so it must still point at the same row when they
        /// run.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        private Button btnRCVD;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private Label label7;
        private ComboBox CmbUser;
        public string InvoiceType;
        /// <summary>
        /// Copy label that the print methods pass to the report table. It is "Original" for every
        /// print type except Invoice, where it comes from the selected invoice type item.
        /// </summary>
        public string Originaldup;
        private GroupBox gbWork1;
        private ComboBox cmbPrintList;
        private Button btnPrint;
        public System.DateTime SDate;
        public System.DateTime EDate;
        /// <summary>
        /// Period bounds as yyyy-MM-dd text, refreshed on every Fill_InviceGridView call.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Last error or status text; it is built first, then shown and written to the log.
        /// </summary>
        private string LogMessage = null;
        /// <summary>
        /// btnEdit_Click sets this to "Edit" before the edit form opens. Activated checks it
        /// together with GvId and clears it after refreshing the row.
        /// </summary>
        public string SaveFlag = "";

        /// <summary>
        /// The tick column; AddColumns adds this same instance as column 0 every time the columns
        /// are rebuilt. Its cells hold 0 or 1, and Convert.ToBoolean turns them into the checked
        /// state that every selection loop reads.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private Button button1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox groupBox1;
        private Button btnGSTInvoice;

        public frmChallanListVALRALIN()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and attaches the handlers. button1, btnTransport, btnPrintList and
        /// btnPrint1 are created hidden, and btnPrint reaches the transport and list prints by
        /// calling their click handlers directly. KeyPreview is on, so the form's KeyPress handler
        /// sees keys pressed in child controls, and the grid starts ReadOnly until CellEnter opens
        /// the tick column.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChallanListVALRALIN));
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.btnTransport = new System.Windows.Forms.Button();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.btndirectInvoice = new System.Windows.Forms.Button();
            this.btnPrintList = new System.Windows.Forms.Button();
            this.btnPrint1 = new System.Windows.Forms.Button();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.label7 = new System.Windows.Forms.Label();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGSTInvoice = new System.Windows.Forms.Button();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(374, 16);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(88, 23);
            this.cmbFilter.TabIndex = 19;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnGSTInvoice);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.cmbInvoiceType);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnRCVD);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.label15);
            this.pnlFooter.Controls.Add(this.OptWithAddress);
            this.pnlFooter.Controls.Add(this.btnTransport);
            this.pnlFooter.Controls.Add(this.optWithoutAdd);
            this.pnlFooter.Controls.Add(this.cmbyesno);
            this.pnlFooter.Controls.Add(this.chkwithRate);
            this.pnlFooter.Controls.Add(this.btndirectInvoice);
            this.pnlFooter.Controls.Add(this.btnPrint1);
            this.pnlFooter.Controls.Add(this.btnPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 620);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1035, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(295, 648);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(47, 24);
            this.button1.TabIndex = 165;
            this.button1.Text = "&Print";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(435, 1);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(86, 21);
            this.cmbPrintList.TabIndex = 6;
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(527, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(51, 24);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRCVD
            // 
            this.btnRCVD.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRCVD.ForeColor = System.Drawing.Color.Purple;
            this.btnRCVD.Location = new System.Drawing.Point(800, 7);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Size = new System.Drawing.Size(52, 24);
            this.btnRCVD.TabIndex = 8;
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.UseVisualStyleBackColor = true;
            this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Purple;
            this.label15.Location = new System.Drawing.Point(221, 2);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(98, 17);
            this.label15.TabIndex = 4;
            this.label15.Text = "Challan &Flag";
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(280, 25);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(87, 25);
            this.btnTransport.TabIndex = 8;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // 
            // cmbyesno
            // 
            this.cmbyesno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbyesno.FormattingEnabled = true;
            this.cmbyesno.Location = new System.Drawing.Point(320, 1);
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Size = new System.Drawing.Size(113, 21);
            this.cmbyesno.TabIndex = 5;
            this.cmbyesno.SelectedIndexChanged += new System.EventHandler(this.cmbyesno_SelectedIndexChanged);
            // 
            // btndirectInvoice
            // 
            this.btndirectInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndirectInvoice.ForeColor = System.Drawing.Color.Purple;
            this.btndirectInvoice.Location = new System.Drawing.Point(665, 7);
            this.btndirectInvoice.Name = "btndirectInvoice";
            this.btndirectInvoice.Size = new System.Drawing.Size(135, 25);
            this.btndirectInvoice.TabIndex = 9;
            this.btndirectInvoice.Text = "&GenerateInvoice";
            this.btndirectInvoice.UseVisualStyleBackColor = true;
            this.btndirectInvoice.Click += new System.EventHandler(this.btndirectInvoice_Click);
            // 
            // btnPrintList
            // 
            this.btnPrintList.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintList.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintList.Location = new System.Drawing.Point(366, 25);
            this.btnPrintList.Name = "btnPrintList";
            this.btnPrintList.Size = new System.Drawing.Size(76, 25);
            this.btnPrintList.TabIndex = 9;
            this.btnPrintList.Text = "Print&List";
            this.btnPrintList.UseVisualStyleBackColor = true;
            this.btnPrintList.Visible = false;
            this.btnPrintList.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            // 
            // btnPrint1
            // 
            this.btnPrint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint1.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint1.Location = new System.Drawing.Point(231, 25);
            this.btnPrint1.Name = "btnPrint1";
            this.btnPrint1.Size = new System.Drawing.Size(50, 25);
            this.btnPrint1.TabIndex = 7;
            this.btnPrint1.Text = "&Print";
            this.btnPrint1.UseVisualStyleBackColor = true;
            this.btnPrint1.Visible = false;
            this.btnPrint1.Click += new System.EventHandler(this.btnPrint1_Click);
            // 
            // chkwithRate
            // 
            this.chkwithRate.AutoSize = true;
            this.chkwithRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkwithRate.Location = new System.Drawing.Point(116, 16);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Size = new System.Drawing.Size(92, 19);
            this.chkwithRate.TabIndex = 3;
            this.chkwithRate.Text = "With  &Rate";
            this.chkwithRate.UseVisualStyleBackColor = true;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(116, 1);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 19);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optWithoutAdd.Location = new System.Drawing.Point(4, 15);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new System.Drawing.Size(118, 17);
            this.optWithoutAdd.TabIndex = 1;
            this.optWithoutAdd.Text = "&Without Address";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OptWithAddress.Location = new System.Drawing.Point(4, 0);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new System.Drawing.Size(100, 17);
            this.OptWithAddress.TabIndex = 0;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Address";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(959, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(852, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(44, 25);
            this.btnEdit.TabIndex = 10;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(896, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 25);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInvoiceType.FormattingEnabled = true;
            this.cmbInvoiceType.Location = new System.Drawing.Point(140, 72);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new System.Drawing.Size(109, 24);
            this.cmbInvoiceType.TabIndex = 20;
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(929, 12);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(63, 25);
            this.btnFilter.TabIndex = 20;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(5, 73);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(997, 483);
            this.gbWork1.TabIndex = 184;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(86, 19);
            this.chkSelectAll.TabIndex = 10;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(6, 35);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(993, 443);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(934, 10);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 11;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Click += new System.EventHandler(this.txtSerch_Click);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(465, 14);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(159, 22);
            this.alstFilter.TabIndex = 3;
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(911, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 15);
            this.label7.TabIndex = 18;
            this.label7.Text = "&8";
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(926, 37);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(66, 23);
            this.CmbUser.TabIndex = 19;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(817, 17);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(92, 24);
            this.txtCity.TabIndex = 7;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(351, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(772, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "&3 City :";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(10, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(465, 38);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(159, 24);
            this.txtTransport.TabIndex = 13;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(224, 38);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(124, 23);
            this.cmbPaidType.TabIndex = 11;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(177, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "&5 Qty :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(817, 38);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(92, 24);
            this.txtAmountTo.TabIndex = 17;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(772, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "To :";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(20, 11);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(706, 39);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(66, 24);
            this.txtAmountFrom.TabIndex = 15;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(351, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(112, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "&6 Transport Name:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(624, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "&7 Amt From :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(706, 17);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(66, 24);
            this.txtInvoiceNo.TabIndex = 5;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(8, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "&4 LR No:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(75, 39);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(100, 24);
            this.txtLrNo.TabIndex = 9;
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(624, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&2 Challan No:";
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.button1);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(3, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "CHALLAN LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 68);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // btnGSTInvoice
            // 
            this.btnGSTInvoice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnGSTInvoice.ForeColor = System.Drawing.Color.Purple;
            this.btnGSTInvoice.Location = new System.Drawing.Point(578, 7);
            this.btnGSTInvoice.Name = "btnGSTInvoice";
            this.btnGSTInvoice.Size = new System.Drawing.Size(87, 25);
            this.btnGSTInvoice.TabIndex = 23;
            this.btnGSTInvoice.Text = "GST &Invoice";
            this.btnGSTInvoice.UseVisualStyleBackColor = true;
            this.btnGSTInvoice.Click += new System.EventHandler(this.btnGSTInvoice_Click);
            // 
            // frmChallanListVALRALIN
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmChallanListVALRALIN";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmChallanList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmChallanListVALRALIN_Load);
            this.Activated += new System.EventHandler(this.frmChallanListVALRALIN_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmChallanListVALRALIN_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmChallanListVALRALIN_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the theme and the user-rights state once at load. Activated repeats both on
        /// every activation, and the data itself is loaded there rather than here.
        /// </summary>
        private void frmChallanListVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the Print Preview box from the SalesInvoiceList PrintPreview INI key. "T" checks
        /// it, "F" clears it, and any other value, including the empty default, leaves it as it
        /// was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ReadValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (ReadValue == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (ReadValue == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form becomes active, including on return from the edit or invoice
        /// forms it opens. After an edit it rewrites only the edited row. Otherwise it rebuilds the
        /// columns and combos, sets the period from the INI file and reloads the whole list. In
        /// both cases it then rebuilds the shared context menu.
        /// </summary>
        private void frmChallanListVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // GvId and intRow come from btnEdit_Click. Any row index satisfies intRow >= 0, so
                // in practice the Edit flag and a positive Id decide the branch.
                if (GvId > 0 && intRow >= 0 && SaveFlag == "Edit")
                {
                    Update_Fill_GridView(GvId, intRow);
                    // GvId and SaveFlag are cleared so the next activation does a full reload
                    // unless Edit sets them again.
                    GvId = 0;
                    SaveFlag = "";
                }
                else
                {
                    // Stops the combo handlers below from reloading the list while their items and
                    // text are being set. It becomes "T" only after the single reload at the end.
                    FilterFlag = "F";

                    // Rebuilding the columns also clears all rows, so the grid stays empty until
                    // Fill_InviceGridView refills it.
                    AddColumns();

                    this.cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Agent");
                    cmbFilter.Items.Add("Haste");
                    // The first entry, Customer, is the default party type. alstFilter_ShowList
                    // reads this text to choose the account group for the pick list.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    // With AcceptButton set, Enter on the form presses Filter; Escape presses
                    // Cancel once CancelButton is set below.
                    AcceptButton = btnFilter;

                    Fill_ComboUser();

                    Fill_InvoiceType();
                    With_Address_CheckBox();

                    CancelButton = btnCancel;

                    // Any Period value other than "M", including the default "D", uses the day
                    // window built from PeriodDays.
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "Period", "D");

                    // PeriodDays must parse as an integer. A non-numeric value throws here, and
                    // the catch shows the error with the rest of this activation undone.
                    int daycount = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "PeriodDays", "7"));
                    if (strPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string m = System.DateTime.Now.Month.ToString();
                        string y = System.DateTime.Now.Year.ToString();
                        int day = System.DateTime.Now.Day;
                        string mydate;
                        // The window never reaches back into the previous month. With PeriodDays
                        // 7, on the 20th FromDate is the 13th. On the 7th, where the day is not
                        // greater than 7, FromDate is the 1st, and on the 8th it is also the 1st
                        // (8 - 7).
                        if (day > daycount)
                        {
                            // The date is built as a d/M/yyyy string and parsed with that exact
                            // format.
                            mydate = (day - daycount) + "/" + m + "/" + y;
                        }
                        else
                        {
                            mydate = "01/" + m + "/" + y;
                        }
                        // ParseExact with d/M/yyyy accepts both the unpadded day built above and
                        // the padded "01" of the else branch.
                        amPeriod.FromDate = System.DateTime.ParseExact(mydate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                        // The Qty and Received combos, and the print preview setting, are filled
                        // for both period settings.
                        this.cmbPaidType.Items.Clear();
                        this.cmbPaidType.Items.Add("----All Qty----");
                        this.cmbPaidType.Items.Add("Clear Qty");
                        this.cmbPaidType.Items.Add("Pending Qty");
                        this.cmbPaidType.Text = this.cmbPaidType.Items[0].ToString();


                        this.cmbyesno.Items.Clear();
                        this.cmbyesno.Items.Add("--ALL--");
                        this.cmbyesno.Items.Add("Received Challan");
                        this.cmbyesno.Items.Add("Not Received");
                        this.cmbyesno.Text = this.cmbyesno.Items[0].ToString();

                        Fill_PrintPreview_CheckBox();

                    // Fill_ComboPrint makes Challan the default print choice, which btnPrint_Click
                    // reads.
                    Fill_ComboPrint();

                    // The one reload of this activation. FilterFlag is still "F" up to here, so
                    // the combo handlers have not reloaded before it.
                    Fill_InviceGridView();
                    FilterFlag = "T";

                    strInvoicesList = "";

                }

                // The context menu object is shared through Program.oGlobal. It is cleared and
                // refilled on each activation so that it points at this form's handlers without
                // repeating items.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, new EventHandler(btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Direct Invoice", Resources.Invoice, new EventHandler(btndirectInvoice_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(btnPrint_Click));

                // The grid's right-click menu offers the same actions as the footer buttons by
                // calling their click handlers.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and hands it to FillGV. Empty text
        /// boxes become empty strings, and empty amount bounds become -1. The challan number box
        /// takes either one number or a range written as two numbers joined by a dash, and both
        /// ends go through ChallanDL.GetInvoiceNumber. If the From amount is above the To amount, a
        /// message is shown and the method returns before any query runs, so the grid stays as it
        /// was.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                string strInvoiceNo;
                string FilterAccountType = "";
                long GrpId = 0;
                string Scode;

                // The period control's dates go into the filter as DateTime values and into
                // strSDate/strEDate as yyyy-MM-dd text.
                System.DateTime dtFrom = this.amPeriod.FromDate;
                this.strSDate = dtFrom.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = dtFrom;
                System.DateTime dtTo = this.amPeriod.ToDate;
                this.strEDate = dtTo.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.ToDate = dtTo;

                // The city is sent exactly as typed; the pick list in txtCity_KeyDown fills this
                // box.
                if (txtCity.Text != "")
                {
                    this.ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.City = "";
                }
                string chkStr1 = "0";
                string chkStr2 = "0";
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo = this.txtInvoiceNo.Text.ToString();

                    // For "10-25" the dash is at index 2, so the ends are "10" and "25". A missing
                    // side stays "0": "-25" gives 0 to 25, and "10-" gives 10 and 0, which the
                    // swap below turns into 0 to 10. A lone "-" gives 0 to 0.
                    if (InvNo.Contains("-"))
                    {

                        int aa = InvNo.Length;
                        int ib = InvNo.IndexOf("-");

                        if (ib > 0) chkStr1 = InvNo.Substring(0, ib);
                        if (aa != (ib + 1)) chkStr2 = InvNo.Substring(ib + 1);
                        string t = "";
                        // A reversed range is swapped, so "25-10" queries the same challans as
                        // "10-25".
                        if ((long.Parse(chkStr1) > int.Parse(chkStr2)))
                        {
                            t = chkStr1; chkStr1 = chkStr2; chkStr2 = t;
                        }
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(chkStr1));
                        this.ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(chkStr2));
                    }
                    else
                    {
                        // A single number sets both ends to itself, so "15" becomes the range 15
                        // to 15.
                        chkStr1 = this.txtInvoiceNo.Text;
                        chkStr2 = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(chkStr1));
                        this.ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(chkStr2));
                    }
                }
                else
                {
                    // With the box empty, only InvoiceNo is cleared. strStartNum and strEndNum are
                    // assigned only on the two branches above.
                    strInvoiceNo = "";
                    this.ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                FilterAccountType = this.cmbFilter.Text.ToString();
                this.ObjInvoiceFilter.FilterAccType = FilterAccountType;
                // The SelId of the party pick list is sent as CustId for whichever party type
                // cmbFilter shows. InitializeComponent sets it to 0.
                GrpId = alstFilter.SelId;
                this.ObjInvoiceFilter.CustId = GrpId;

                // The LR number filter is sent as typed, or as an empty string when the box is
                // empty.
                if (txtLrNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.LRNo = "";
                }

                // AmountFrom with both boxes filled: the From value is checked against To and then
                // used. With only From filled it is used alone. With From empty it is -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // A lone "." in either box, which KeyPressValidation allows as a first key,
                    // sends -1 for this bound instead of a parsed number.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {

                        // When From is greater than To, a message is shown and the filter does
                        // not run.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                            this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo follows the same cases as AmountFrom: -1 when its box is empty or when
                // either box holds only ".", and the parsed value otherwise.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {

                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                            this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // The transport name is sent as typed. The pick list in txtTransport_KeyDown fills
                // this box and so triggers a reload through its TextChanged handler.
                if (txtTransport.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.TransportName = this.txtTransport.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.TransportName = "";
                }
                // The received combo maps to a one-letter flag: "Received Challan" gives Y, "Not
                // Received" gives N, and "--ALL--" gives an empty string, meaning no received
                // filter.
                if (cmbyesno.Text == "Received Challan")
                {
                    this.ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {

                    this.ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    this.ObjInvoiceFilter.ChallanRcvd = "";
                }

                // The first CmbUser item has the text "User" and means no user filter (UserId 0).
                // Any other item is an AmisysItem built in Fill_ComboUser, and its Value is the
                // user Id.
                if (CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0;

                }
                // Unticking Select All matches the tick column, which FillGV refills with 0 on
                // every row it writes.
                chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: the tick column comes first as column 0, then the other
        /// columns from the ChallanList section through AmiGridView.SetGridViewList. Every column
        /// index used elsewhere in the form, such as 2 for the Id, 17 for the amount and 36 for the
        /// cleared flag, counts from this order.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                // Rows are cleared before columns. The columns must be cleared before Ochk is
                // added again, because the same column object cannot be added to the grid while it
                // is still in its Columns collection.
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();

                this.dataGridView1.Columns.Add(this.Ochk);
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("ChallanList", ref this.dataGridView1);
                this.dataGridView1.AllowUserToDeleteRows = false;

                // Columns 35 and 36, which FillGV fills with the received flag and the cleared
                // flag, are made visible after the layout has been applied.
                this.dataGridView1.Columns[35].Visible = true;
                this.dataGridView1.Columns[36].Visible = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the address radio pair from the SalesInvoiceList WithAddress key. "T" selects With
        /// Address, "F" selects Without Address, and any other value keeps the current choice,
        /// which starts as With Address.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string ReadValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (ReadValue.ToString() == "T")
                {
                    this.OptWithAddress.Checked = true;
                    this.optWithoutAdd.Checked = false;
                }
                else if (ReadValue.ToString() == "F")
                {
                    this.OptWithAddress.Checked = false;
                    this.optWithoutAdd.Checked = true;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice-type combo from the company INI file unless InvTypeOption is "T"; in
        /// that case the combo is hidden and its items are left alone. InvoiceTypeCount says how
        /// many keys InvoiceType0, InvoiceType1 and so on to read. Each value is split at its first
        /// comma into two texts that build one AmisysItem. The print methods later use the selected
        /// item's Text as the copy label, and its Text2 plus ".rpt" as the report file name.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string ReadValue;
                string[] Name = new string[10];
                string InvYesNo, Inv1, ssName;
                string InvoiceTypeFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (InvoiceTypeFlag.ToString() == "T")
                {
                    this.cmbInvoiceType.Visible = false;
                }
                else
                {
                    this.cmbInvoiceType.Visible = true;

                    InvYesNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    // InvoiceTypeCount must parse as an integer no larger than 10, since Name has
                    // ten slots. An empty key throws in int.Parse, and the catch shows the error.
                    for (int i = 0; i < (int.Parse(InvYesNo.ToString())); i++)
                    {
                        ReadValue = "InvoiceType" + i.ToString();
                        Name[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", ReadValue, "");
                        // Splits at the first comma. For a value "A,B", Inv1 is "A", and the next
                        // Substring takes the Length - Inv1.Length - 1 characters after the comma,
                        // here 3 - 1 - 1 = 1, giving "B". A value without a comma throws, because
                        // IndexOf returns -1.
                        Inv1 = Name[i].Substring(0, Name[i].IndexOf(','));
                        Name[i] = Name[i].Substring(Name[i].IndexOf(',') + 1, Name[i].Length - Inv1.Length - 1);
                        ssName = Name[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(Inv1, Convert.ToInt64(0), Name[i], 0));
                    }

                    // The first type becomes the selection; with a count of 0, Items[0] throws and
                    // the catch reports it.
                    this.cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies a fixed check-column width, a wider column 2, and white, pink and blue row
        /// colours. It needs at least five columns to exist.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.Columns[0].Width = 40;
                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;

                this.dataGridView1.Columns[2].Width = 150;
                this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the edit form for one challan. A cleared row (column 36 "T") is refused. SaveFlag
        /// "Edit" is set here so that Activated refreshes only this row when the user comes back.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // CurrentRowFlag on Program.oGlobal decides, for Edit, Delete and Rcvd alike,
                // whether the target is the single ticked row or the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Get_Selected_Invoices stops counting at two, so intSelRecs is 0, 1 or 2
                    // here, and anything other than 1 is rejected.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // After the warning every tick is cleared, the last row included, so
                            // the user has to make the selection again.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the tick cell of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // CurrentRow is null when the grid has no current cell, for example after a
                    // query returned nothing.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // Rows.Count - 1 is the row Calculate_BillTotal uses for totals, so Edit on
                    // that row does nothing.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    // Column 2 holds the challan Id written by FillGV.
                    GvId = long.Parse(this.dataGridView1[2, intRow].Value.ToString());
                }

                // In the ticked path, Get_Selected_Invoices has already set intRow to the ticked
                // row, so this test reads that row's cleared flag.
                if (this.dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = this.dataGridView1[3, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // The edit form is shown modeless under the same MDI parent, so this form stays
                // open, and its Activated event fires when focus comes back to it. The form is
                // filled with Fill_ControlsWithData after Show.
                frmChallanNewVALRALIN Obj = new frmChallanNewVALRALIN();
                Obj.SaveFlag = "Edit";
                Obj.Flag = "N";
                Obj.ItemId = Convert.ToInt64(GvId.ToString());
                SaveFlag = "Edit";
                Obj.MdiParent = MdiParent;
                Obj.Show();
                Obj.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rereads one challan through Read_Challan_271120, rewrites its cells in place, and
        /// recomputes the totals. The row written is always the one in intRow, because the i
        /// argument is overwritten on entry, so callers must set intRow first, as btnEdit_Click and
        /// btnRCVD_Click do. Hidden-row state from the Qty and search filters is not applied again
        /// here.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {

                Challan Obj = new Challan();
                Obj = ObjChallanDL.Read_Challan_271120(Id);
                i = intRow;
                // Column 3 shows the prefix and number joined by a dash, the same form FillGV
                // writes and btnTransport_Click splits apart again.
                this.dataGridView1[3, i].Value = Obj.Prefix__IM_Prefix + "-" + Obj.InvoiceNumber__IM_InvoiceNo.ToString();
                this.dataGridView1[4, i].Value = Obj.Date__IM_Date;
                this.dataGridView1[5, i].Value = Obj.LRNo__IM_LRNo;
                this.dataGridView1[6, i].Value = Obj.LRDate__IM_LRDate;
                this.dataGridView1[7, i].Value = Obj.CustomerId__IM_CustId;
                this.dataGridView1[8, i].Value = Obj.CustName;
                this.dataGridView1[9, i].Value = Obj.City;
                this.dataGridView1[11, i].Value = Obj.AgentName;
                this.dataGridView1[12, i].Value = Obj.HasteId__IM_HasteId;
                if (Obj.HasteName != null)
                {
                    this.dataGridView1[13, i].Value = Obj.HasteName;
                }
                this.dataGridView1[14, i].Value = Obj.ChallanNo__IM_ChallanNo;
                this.dataGridView1[15, i].Value = Obj.ChallanDate__IM_ChallanDate;
                this.dataGridView1[16, i].Value = Obj.TransportName__IM_Transport;
                // A zero bill amount is not written, as in FillGV, where zero amounts leave column
                // 17 empty. Calculate_BillTotal skips empty cells, and the double-click handler
                // sends them as "0".
                if (Obj.BillAmt__IM_BillAmt != 0)
                {
                    this.dataGridView1[17, i].Value = Obj.BillAmt__IM_BillAmt;

                }
                this.dataGridView1[18, i].Value = Obj.CashCredit__IM_CashCredit;
                this.dataGridView1[30, i].Value = Obj.BaleNo__IM_BaleNo;
                this.dataGridView1[31, i].Value = Obj.NoOFBale__IM_NoOfBale;
                this.dataGridView1[32, i].Value = Obj.DeliveryAt__IM_DeliveryAt;
                this.dataGridView1[33, i].Value = Obj.Remarks1__IM_Remarks1;
                this.dataGridView1[34, i].Value = Obj.Remarks2__IM_Remarks2;
                // Any received value other than "Y", null included, is shown as "N".
                if (Obj.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    this.dataGridView1[35, i].Value = Obj.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    this.dataGridView1[35, i].Value = "N";
                }

                this.dataGridView1[36, i].Value = Obj.Cleared__IM_Cleared;

                if (this.dataGridView1[36, i].Value.ToString() == "T")
                {
                    // This sets the color for the edited row alone.
                    this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Green;
                }
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and writes one row per challan returned by ReadAll_ChallanList for the
        /// filter. Column 0 gets 0 (unticked), column 1 a running number, column 2 the Id, and most
        /// of columns 3 to 36 the challan fields; columns 10, 19 to 29 and 34 are not written here.
        /// When the query returns nothing, the grid is left empty and neither the Qty filter nor
        /// the totals run.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                List<Challan> lstStck = new List<Challan>();
                lstStck = ObjChallanDL.ReadAll_ChallanList(ObjInvoiceFilter);
                double Amt = 0;
                if (lstStck.Count == 0)
                {
                }
                else
                {

                    for (int i = 0; i < lstStck.Count; i++)
                    {

                        // Rows are added one per challan, so challan i lands in grid row i.
                        this.dataGridView1.Rows.Add();

                        this.dataGridView1[0, i].Value = 0;
                        this.dataGridView1[1, i].Value = i + 1;
                        // The Id is also the tooltip of the serial cell, and the customer Id is
                        // the tooltip of the name cell.
                        this.dataGridView1.Rows[i].Cells[1].ToolTipText = lstStck[i].Id__IM_Id.ToString();
                        this.dataGridView1[2, i].Value = lstStck[i].Id__IM_Id;
                        this.dataGridView1[3, i].Value = lstStck[i].Prefix__IM_Prefix + "-" + lstStck[i].InvoiceNumber__IM_InvoiceNo;
                        this.dataGridView1[4, i].Value = lstStck[i].Date__IM_Date;
                        this.dataGridView1[5, i].Value = lstStck[i].LRNo__IM_LRNo;
                        this.dataGridView1[6, i].Value = lstStck[i].LRDate__IM_LRDate;
                        this.dataGridView1[7, i].Value = lstStck[i].CustomerId__IM_CustId;
                        this.dataGridView1[8, i].Value = lstStck[i].CustName;
                        this.dataGridView1.Rows[i].Cells[8].ToolTipText = lstStck[i].CustomerId__IM_CustId.ToString();
                        this.dataGridView1[9, i].Value = lstStck[i].City;
                        this.dataGridView1[11, i].Value = lstStck[i].AgentName;
                        this.dataGridView1[12, i].Value = lstStck[i].HasteId__IM_HasteId;
                        this.dataGridView1[13, i].Value = lstStck[i].HasteName;
                        this.dataGridView1[14, i].Value = lstStck[i].ChallanNo__IM_ChallanNo;
                        this.dataGridView1[15, i].Value = lstStck[i].ChallanDate__IM_ChallanDate;
                        this.dataGridView1[16, i].Value = lstStck[i].TransportName__IM_Transport;
                        if (lstStck[i].BillAmt__IM_BillAmt != 0)
                        {
                            this.dataGridView1[17, i].Value = lstStck[i].BillAmt__IM_BillAmt;
                            Amt = Amt + (Convert.ToDouble(lstStck[i].BillAmt__IM_BillAmt.ToString()));

                        }
                        this.dataGridView1[18, i].Value = lstStck[i].CashCredit__IM_CashCredit;
                        this.dataGridView1[30, i].Value = lstStck[i].BaleNo__IM_BaleNo;
                        this.dataGridView1[31, i].Value = lstStck[i].NoOFBale__IM_NoOfBale;
                        this.dataGridView1[32, i].Value = lstStck[i].DeliveryAt__IM_DeliveryAt;
                        this.dataGridView1[33, i].Value = lstStck[i].Remarks1__IM_Remarks1;

                        // The received column always ends up as "Y" or "N".
                        if (lstStck[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            this.dataGridView1[35, i].Value = lstStck[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            this.dataGridView1[35, i].Value = "N";
                        }

                        this.dataGridView1[36, i].Value = lstStck[i].Cleared__IM_Cleared;
                        // Cleared rows are shaded LightGreen here, while Update_Fill_GridView uses
                        // Green for a row it refreshes.
                        if (lstStck[i].Cleared__IM_Cleared == "T")
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }


                    }


                    // The Qty combo's hiding is applied before the totals, so Calculate_BillTotal
                    // numbers and sums only the rows that are left visible.
                    FillGV_BYBillWise();

                    Calculate_BillTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the challan in GvId through DeleteChallan_VALRALIN, then removes grid row intRow
        /// and recomputes the totals, so btnDelete_Click must have set both fields for the same
        /// row. If the delete call throws, the row stays in the grid and the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);



                ObjChallanDL.DeleteChallan_VALRALIN(GvId);
                LogMessage = "Record Deleted Successfully.";

                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Removing the row shifts the rows below it up by one, and Calculate_BillTotal
                // then renumbers the serial column.
                dataGridView1.Rows.RemoveAt(this.intRow);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the serial numbers and totals from the grid itself. It visits every row
        /// except the last. Each visible row gets its tick reset to 0 and the next serial number,
        /// and its non-empty cells in columns 17, 26 and 28 are added up. The three sums go into
        /// the last row, which gets "Total" in column 3 and the Program.GridViewLastRorBackColor
        /// colour. Any exception, such as a non-numeric cell or an empty grid, is caught and
        /// ignored, leaving whatever had been written so far.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int TRows, i;
                double Amt = 0, amt2 = 0, amt3 = 0;
                TRows = this.dataGridView1.Rows.Count;
                int j = 0;
                // Example: rows with amounts 100, 50 (hidden) and 250, followed by the total row,
                // give serials 1 and 2 on the visible rows and 350 in the total row's column 17.
                for (i = 0; i < TRows - 1; i++)
                {
                    if (this.dataGridView1.Rows[i].Visible == true)
                    {
                        // Because the tick is reset here, every recalculation, including after a
                        // search or a Qty change, also clears the selection on the visible rows.
                        this.dataGridView1[0, i].Value = 0;
                        this.dataGridView1[1, i].Value = j + 1;
                        if (this.dataGridView1[17, i].Value != null)
                        {
                            Amt = Amt + (double.Parse(this.dataGridView1[17, i].Value.ToString()));
                        }
                        if (this.dataGridView1[26, i].Value != null)
                        {
                            amt2 = amt2 + (double.Parse(this.dataGridView1[26, i].Value.ToString()));
                        }
                        if (this.dataGridView1[28, i].Value != null)
                        {
                            amt3 = amt3 + (double.Parse(this.dataGridView1[28, i].Value.ToString()));
                        }
                        j++;
                    }
                }
                // The total row is Rows.Count - 1, the same row the loop left out.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 1].Value = "Total";
                this.dataGridView1[17, this.dataGridView1.Rows.Count - 1].Value = Amt;
                this.dataGridView1[26, TRows - 1].Value = amt2;
                this.dataGridView1[28, TRows - 1].Value = amt3;
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes one challan after a Yes/No confirmation. It picks the row the same way as
        /// btnEdit_Click and refuses cleared rows. Only Yes reaches DELETE_Function; No only writes
        /// a log line.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(this.dataGridView1[2, intRow].Value.ToString());
                }

                if (this.dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = this.dataGridView1[3, intRow].Value.ToString();
                string message = "Are You sure want to delete This Invoice No : " + InvNo + " Record";
                DialogResult result;
                result = MessageBox.Show(message, "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();

                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");

                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows as the Challan print type through Read_InvoiceData_ToPrintNew,
        /// then unticks every row and Select All.
        /// </summary>
        private void btnPrint1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int t = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int v = 0; v < t; v++)
                {
                    dataGridView1[0, v].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Single-insert print path. It collects the Ids of all ticked rows, hidden or not, and
        /// clears the report table with Delete_rpt_invoice(0). It then fills the table in one call
        /// with the joined Ids and the address choice, and prints or previews the report chosen by
        /// PrintFlag. The table is cleared before the empty-selection check, so a print with
        /// nothing ticked still empties it.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvoiceYesNo = "";
                string ssName = "";
                List<long> lint = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // A current row is required: without one, row.Index throws and the catch reports
                // it. intRow is set from it along the way.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lint.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                    else
                    {
                        this.GvId = Convert.ToInt64(dataGridView1[2, row.Index].Value.ToString());
                    }
                }
                int Counter = lint.Count;
                int Delete = ObjChallanDL.Delete_rpt_invoice(0);

                Invoice Obj = new Invoice();
                InvoiceYesNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvoiceYesNo.ToString() == "T")
                    {
                        if (Originaldup == "" && ssName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ssName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < Counter; i++)
                {
                    long Id = Convert.ToInt64(lint[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            Obj.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                }
                if (Counter == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The address flag is 'N' only when Without Address is checked and With Address is
                // not; every other state sends 'Y'. The Ids go as one string, for example "12,15".
                Delete = ObjChallanDL.Insert_Data_In_RptInvoice(string.Join(",", lint), (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');
                if (Counter != 0)
                {
                    rptViewerCustomer myForm = new rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt. Any PrintFlag not listed
                    // uses ssName, which only the Invoice branch above sets.
                    if (PrintFlag == "Challan")
                    {
                        myForm.ReportName = "ChallanNew.rpt";
                        ssName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        myForm.ReportName = "TransportChallan.rpt";
                        ssName = "TransportChallan.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        myForm.ReportName = "InvoiceList.rpt";
                        ssName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        myForm.ReportName = "ChallanNew.rpt";
                        ssName = "ChallanNew.rpt";
                    }
                    else
                    {
                        myForm.ReportName = ssName.ToString();
                    }
                    // Only the first of the ten parameter slots is filled, with the machine Id
                    // Program.oGlobal.MacId, for both the direct print and the preview.
                    myForm.ReportPath = Program.oGlobal.RptPath;
                    myForm.ParameterFieldCount = 3;
                    string[] a = new string[10];
                    a[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unchecked, the report goes straight to the printer; with
                    // it checked, the viewer form opens modeless.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ssName, Program.oGlobal.RptPath, 3, a);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        myForm.item[0] = Program.oGlobal.MacId.ToString();
                        myForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the Ids of the ticked, visible rows joined by commas and counts them in
        /// intSelRecs. For example, ticked rows with Ids 12 and 15 give "12,15" and 2, and no
        /// ticked rows give "" and 0. All rows are scanned, the last included. On an exception, ""
        /// is returned and the count keeps the value it had reached.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strInvoices = "";
                intSelRecs = 0;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1[2, i].Value.ToString());
                            strInvoices = strInvoices + lngId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // The trailing comma added after each Id is cut off only when at least one Id was
                // added.
                if (intSelRecs > 0) { strInvoices = strInvoices.Substring(0, strInvoices.Length - 1); } else { strInvoices = ""; }
                return strInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a transport challan for the ticked rows. All of them must share one customer
        /// (column 7) and one transport name (column 16) with the first ticked row. The challan
        /// numbers after the dash are collected; for example, rows showing "CH-12" and "CH-15" give
        /// "12,15". These go to Insert_SingleData_In_RptInvoice with the first ticked row's Id and
        /// the selection count, and TransportChallan.rpt is then printed or previewed. All ticks
        /// are cleared at the end.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string strName = "";
                int intRowCount = 0;
                strName = Get_Selected_Invoices(ref intRowCount);
                // With no ticked, visible row the method stops here, before the report table is
                // touched.
                if (strName == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // 'Y' stays when neither address option is checked.
                char AddressChecCk = 'Y';
                if (OptWithAddress.Checked == true)
                {
                    AddressChecCk = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    AddressChecCk = 'N';
                }

                int n = dataGridView1.Rows.Count;
                int i = 0;

                long custid = 0;
                long InvId = 0;

                string ID = "";
                string TRansportName = "";

                for (int j = 0; j < n; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        string InvoiceNo = "";
                        // The first ticked row fixes the customer, transport and Id that the other
                        // ticked rows are compared with.
                        if (i == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1[7, j].Value.ToString());
                            TRansportName = dataGridView1[16, j].Value.ToString();
                            InvId = Convert.ToInt64(dataGridView1[2, j].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1[7, j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (TRansportName != dataGridView1[16, j].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        InvoiceNo = dataGridView1[3, j].Value.ToString();
                        // Only the text after the first dash is kept; a number without a dash is
                        // used whole.
                        if (InvoiceNo.Contains('-'))
                        {
                            int iPos;
                            iPos = InvoiceNo.IndexOf('-');
                            InvoiceNo = InvoiceNo.Substring(iPos + 1, (InvoiceNo.Length - (iPos + 1)));
                        }
                        ID = ID + InvoiceNo + ",";
                        i++;
                    }
                }

                // Cuts the trailing comma. At least one row was ticked by this point.
                if (strName != "")
                {
                    ID = ID.Substring(0, (ID.Length - 1));
                }

                // The report table is cleared first and then filled with this one selection.
                int Delete = ObjChallanDL.Delete_rpt_invoice(0);
                Delete = ObjChallanDL.Insert_SingleData_In_RptInvoice(InvId, ID, intRowCount, AddressChecCk);

                string v = "";
                rptViewerCustomer myForm1 = new rptViewerCustomer();
                myForm1.ReportName = "TransportChallan.rpt";
                v = "TransportChallan.rpt";

                myForm1.ReportPath = Program.oGlobal.RptPath;
                myForm1.ParameterFieldCount = 3;
                string[] b = new string[10];
                b[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(v, Program.oGlobal.RptPath, 3, b);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myForm1.item[0] = Program.oGlobal.MacId.ToString();
                    myForm1.Show();

                }

                int p = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < p; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the list with the current filters; this button is also the form's AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the party pick list opens, how large it is, and which account group it lists.
        /// The customer, agent or haste group number from Program.oGlobal is chosen by the
        /// cmbFilter text, and any other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The 465 offset equals alstFilter's own X position inside groupBox1, measured
                // here from gbWork's corner.
                alstFilter.X_Axis = gbWork.Location.X + 465;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a party reloads the list at once. Unlike the combo handlers, this one does not
        /// check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works like btnPrint1_Click: prints the ticked rows as Challan, then clears every tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int n = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < n; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks every row except the last (the totals), hidden rows included. The print
        /// and invoice paths that check Visible later skip the hidden ones.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int c = dataGridView1.Rows.Count;
                    for (int i = 0; i < c - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int c = dataGridView1.Rows.Count;
                    for (int i = 0; i < c - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the party pick box also sends a Tab, so focus moves to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A key pressed in the transport box opens the keyword pick list for group 12 as a modal
        /// dialog. A letter key is passed in as the starting text, as its key name such as "A", and
        /// Enter is passed in as EnterKeyPressed. The chosen item's text is put in the box, which
        /// fires txtTransport_TextChanged and reloads the list, and then a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Desc;
                Desc = txtTransport.Text.ToString();
                AmisysItem selItem;
                frmList Obj = new frmList();
                Obj.strKeyCode = "Transport";
                Obj.intKeyNo = 12;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> vKeywords = new List<Keyword>();
                // FillList(12) supplies the transport keywords, and each one becomes an AmisysItem
                // built from its value and group number.
                vKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> itemList = new List<AmisysItem>();
                for (int i = 0; i < vKeywords.Count; i++)
                {

                    itemList.Add(new AmisysItem(vKeywords[i].KeyValue__Z_KeyValue, vKeywords[i].GrpNo__Z_GrpNo));

                }

                Obj.Myitems = itemList;

                Obj.X_Axis = gbWork.Location.X + 450;
                Obj.Y_Axis = gbWork.Location.Y - 5;

                Obj.W_Width = 300;
                Obj.H_Height = 350;
                if (e.KeyCode == Keys.Return) Obj.EnterKeyPressed = true; else Obj.EnterKeyPressed = false;
                Obj.ShowDialog();
                selItem = Obj.SelItem;

                this.txtTransport.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview sends key presses from child controls here first, so Enter reloads the list
        /// from most controls on the form.
        /// </summary>
        private void frmChallanListVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows through the single-insert path with PrintFlag "InvoiceList", then
        /// clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int n = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < n; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints ChallanListNew.rpt for the ticked, visible rows. It clears the report table,
        /// inserts the joined Ids with the address flag, then prints directly or previews. It is
        /// attached to the hidden Print List button, and btnPrint_Click calls it when the print
        /// combo shows ChallanList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string inno = "";
                List<long> lint = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // A current row is required; without one, row.Index throws and the catch reports
                // it before anything is printed.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string v = "";
                int intSelRecs = 0;
                v = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared only after a selection has been confirmed.
                int Delete = ObjChallanDL.Delete_rpt_invoice(0);
                char AddressChecCk = 'Y';
                if (OptWithAddress.Checked == true)
                {
                    AddressChecCk = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    AddressChecCk = 'N';
                }
                Delete = ObjChallanDL.Insert_Data_In_RptInvoice(v, AddressChecCk);


                rptViewerCustomer myForm = new rptViewerCustomer();
                myForm.ReportName = "ChallanListNew.rpt";
                inno = "ChallanListNew.rpt";


                myForm.ReportPath = Program.oGlobal.RptPath;
                myForm.ParameterFieldCount = 3;
                string[] a = new string[10];
                a[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(inno, Program.oGlobal.RptPath, 3, a);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myForm.item[0] = Program.oGlobal.MacId.ToString();
                    myForm.Show();
                }

                int p = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < p; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints SalesRegister.rpt for the ticked, visible rows in the same steps as
        /// btnInvoiceList1_Click. The address flag is 'N' only when Without Address alone is
        /// checked, and Originaldup is set to "Original".
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvoiceYesNo = "";
                string p = "";
                List<long> lint = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string v = "";
                int intSelRecs = 0;
                v = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Delete = ObjChallanDL.Delete_rpt_invoice(0);
                Delete = ObjChallanDL.Insert_Data_In_RptInvoice(v, (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');

                Invoice Obj = new Invoice();

                InvoiceYesNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";


                rptViewerCustomer myForm = new rptViewerCustomer();
                myForm.ReportName = "SalesRegister.rpt";
                p = "SalesRegister.rpt";


                myForm.ReportPath = Program.oGlobal.RptPath;
                myForm.ParameterFieldCount = 3;
                string[] a = new string[10];
                a[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(p, Program.oGlobal.RptPath, 3, a);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myForm.item[0] = Program.oGlobal.MacId.ToString();
                    myForm.Show();
                }

                int t = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < t; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reloads only when FilterFlag is "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the report table and opens CustomerDueList.rpt in the preview viewer whatever the
        /// Print Preview box says, with the machine Id as its parameter.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                long IId = 0;
                int Delete = ObjChallanDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    IId = alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    IId = alstFilter.SelId;
                }

                rptViewerCustomer myForm = new rptViewerCustomer();
                myForm.ReportName = "CustomerDueList.rpt";

                myForm.ReportPath = Program.oGlobal.RptPath;
                myForm.ParameterFieldCount = 3;
                myForm.item[0] = Program.oGlobal.MacId.ToString();
                myForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Changing the Qty choice only hides or shows the rows already loaded and recomputes the
        /// totals. It does not run a new query and does not check FilterFlag.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV_BYBillWise();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of the city text reloads the list once FilterFlag is "T", and the totals are
        /// recomputed either way.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides the loaded rows by the cleared flag in column 36. "Pending Qty" hides
        /// rows whose flag is "T", "Clear Qty" hides rows whose flag is empty, and "----All
        /// Qty----" shows every row. The last row is never touched. Rows hidden by an earlier
        /// search become visible again under any choice that does not hide them.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i = 0;
                int TRows;
                TRows = this.dataGridView1.Rows.Count;

                for (i = 0; i < TRows - 1; i++)
                {
                    if (cmbPaidType.Text != "----All Qty----")
                    {
                        if (cmbPaidType.Text == "Pending Qty")
                        {
                            if (dataGridView1[36, i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else { dataGridView1.Rows[i].Visible = true; }


                        }
                        else if (cmbPaidType.Text == "Clear Qty")
                        {
                            if (dataGridView1[36, i].Value.ToString() == "")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else { dataGridView1.Rows[i].Visible = true; }


                        }

                    }
                    else { dataGridView1.Rows[i].Visible = true; }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A key press in the city box opens the keyword pick list for group 2, starting from the
        /// letter pressed if it is one. Putting the chosen text in the box fires
        /// txtCity_TextChanged, which reloads the list when FilterFlag is "T".
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;

                frmList Obj = new frmList();
                Obj.strKeyCode = "City";
                Obj.intKeyNo = 2;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> vKeywords = new List<Keyword>();
                vKeywords = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> itemList = new List<AmisysItem>();
                for (int i = 0; i < vKeywords.Count; i++)
                {

                    itemList.Add(new AmisysItem(vKeywords[i].KeyValue__Z_KeyValue, vKeywords[i].GrpNo__Z_GrpNo));

                }

                Obj.Myitems = itemList;

                Obj.X_Axis = gbWork.Location.X + 600;
                Obj.Y_Axis = gbWork.Location.Y - 30;

                Obj.W_Width = 300;
                Obj.H_Height = 350;

                Obj.ShowDialog();
                selItem = Obj.SelItem;
                this.txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked rows as the Invoice print type, whose report name comes from the
        /// invoice type combo, then clears every tick.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int n = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < n; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Per-challan print path. It collects the Ids of the ticked, visible rows and returns with
        /// a message when there are none. It then clears the report table once and inserts each
        /// challan separately through InsertData_FromChallan_ToRptInvoice, with the copy label,
        /// rate flag, print type and address flag. Finally the report is picked by PrintFlag and
        /// printed directly or previewed. This path reads InvTypeOption from the ChallanList
        /// section, not from SalesInvoiceList.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvoiceYesNo = "";
                string ssName = "";
                List<long> lint = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // A current row is required, and intRow is overwritten with its index.
                intRow = row.Index;
                // Hidden rows are skipped even when ticked, so Select All followed by a Qty or
                // search filter prints only the rows on show.
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lint.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int Counter = lint.Count;

                // This return comes before the report table is cleared.
                if (Counter == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Delete = ObjChallanDL.Delete_rpt_invoice(0);

                Invoice Obj = new Invoice();
                char ch = 'T';


                // When ChallanList/InvTypeOption is "T", the combo is not read. Originaldup keeps
                // whatever an earlier print left in it, and an empty value stops the print after
                // the table was cleared. Otherwise the selected combo item supplies the copy label
                // and, with ".rpt" added, the report name.
                InvoiceYesNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvoiceYesNo.ToString() == "T")
                    {
                        if (Originaldup == "" && ssName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ssName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < Counter; i++)
                {
                    string p = "";
                    long Id = long.Parse(lint[i].ToString());
                    // The rate flag p is "False" only for Challan and Packing Slip prints with
                    // With Rate unchecked; in every other case it is an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            p = "False";
                        }
                    }

                    // ch starts as 'T' and keeps that value only when neither address option is
                    // checked.
                    if (OptWithAddress.Checked == true)
                    {
                        ch = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        ch = 'N';
                    }
                    ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, Originaldup, p, PrintFlag,ch);
                }
                if (Counter == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Counter != 0)
                {
                    rptViewerCustomer myForm = new rptViewerCustomer();
                    // Challan prints DeliveryChallanReport.rpt, Transport prints Transport.rpt and
                    // Packing Slip prints ChallanNew.rpt. Any other flag, such as Invoice, uses
                    // the name taken from the invoice type item.
                    if (PrintFlag == "Challan")
                    {
                        myForm.ReportName = "DeliveryChallanReport.rpt";
                        ssName = "DeliveryChallanReport.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        myForm.ReportName = "Transport.rpt";
                        ssName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        myForm.ReportName = "ChallanNew.rpt";
                        ssName = "ChallanNew.rpt";
                    }
                    else
                    {
                        myForm.ReportName = ssName.ToString();
                    }
                    myForm.ReportPath = Program.oGlobal.RptPath;
                    myForm.ParameterFieldCount = 3;
                    string[] a = new string[10];
                    a[0] = Program.oGlobal.MacId.ToString();
                    // A direct print gets the report name, the path, a parameter count of 3 and
                    // the parameter array; a preview sets the viewer's first item instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ssName, Program.oGlobal.RptPath, 3, a);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        myForm.item[0] = Program.oGlobal.MacId.ToString();
                        myForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Restricts the From amount box to a decimal number through KeyPressValidation; the To box
        /// uses the same rule.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Key filter shared by the amount boxes. Digits and Backspace (8) always pass, a dot
        /// passes only while the text has none, and every other key is dropped by setting Handled.
        /// So "12.5" can be typed, but a second dot cannot.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change of the transport text reloads the list, whatever FilterFlag holds.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts a new invoice from the ticked challans. Every ticked row, hidden ones included,
        /// must be uncleared and belong to the same customer as the first ticked row; any failure
        /// stops with a message before the invoice form opens. The form gets the comma-joined Ids
        /// of the ticked, visible rows and their count, and is shown modeless under the same MDI
        /// parent.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelChallan = 0;

                strInvoicesList = Get_Selected_Invoices(ref intSelChallan);

                int n = dataGridView1.Rows.Count;
                int i = 0;

                long custid = 0;

                for (int j = 0; j < n; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        string ch = dataGridView1[36, j].Value.ToString();

                        // A single cleared challan in the selection stops the whole action.
                        if (ch == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }

                        if (i == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1[7, j].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1[7, j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        i++;
                    }
                }

                // This test comes after the loop, so a selection with no ticks passes the loop and
                // stops here.
                if (intSelChallan <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmInvoiceNewVALRALIN frmInvoice = new frmInvoiceNewVALRALIN();
                frmInvoice.SaveFlag = "New";
                frmInvoice.Flag = "N";
                frmInvoice.strChallanId = strInvoicesList;
                frmInvoice.SelectedChallanNo = intSelChallan;
                frmInvoice.DirectFlag = "T";


                frmInvoice.MdiParent = MdiParent;
                frmInvoice.Show();
                // Fill_DirectData_FromChallan runs after Show, on the form already on screen, with
                // the same Id list that was set in strChallanId.
                frmInvoice.Fill_DirectData_FromChallan(strInvoicesList);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the challan's current received value from column 35, which FillGV always writes as
        /// "Y" or "N", to Update_challan_RcvdFlag. It then rereads the row through
        /// Update_Fill_GridView to show the stored result. The row is chosen by the same rules as
        /// in btnEdit_Click, but cleared rows are not refused here.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(this.dataGridView1[2, intRow].Value.ToString());
                }

                string rvcd;

                rvcd = this.dataGridView1[35, intRow].Value.ToString();

                ObjChallanDL.Update_challan_RcvdFlag(GvId, rvcd);
                LogMessage = "Record Update Successfully.";

                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Update_Fill_GridView(GvId, intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the challan number box to digits, Backspace and a single dash, the range syntax
        /// Fill_InviceGridView parses, for example "10-25". Once the text holds a dash, further
        /// dashes are dropped.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the search box applies AmiGridView.Serch to the grid and recomputes the totals,
        /// unless the box still shows the placeholder text. An empty box gets the placeholder back
        /// afterwards, so the search first runs once with empty text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clicking the box clears the placeholder so typing starts from empty; text the user typed
        /// is left alone.
        /// </summary>
        private void txtSerch_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Equals("type what you looking"))
                {
                    this.txtSerch.Clear();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and not on the
        /// last row. Users can tick challans but cannot change data cells or the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rw = dataGridView1.Rows.Count;
                int c = cell.ColumnIndex;
                int r = cell.RowIndex;
                if (c == 0 && r != rw - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reloads with the new user when FilterFlag is "T", so filling the combo during Activated
        /// does not cause a reload.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo with a "User" item whose value is 0, then one item per entry in
        /// Program.lstUser with its name and Id, and selects "User". While "User" is selected,
        /// Fill_InviceGridView sends UserId 0.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0L));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < (Program.lstUser.Count); i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction form modally for the double-clicked challan, passing the Id,
        /// number, date, party name and amount from columns 2, 3, 4, 8 and 17. A row with no value
        /// in column 2 opens nothing. Column 4 must convert to a date, or the catch reports the
        /// exception.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction Obj = new frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int iRow = (int)row.Index;
                if (dataGridView1[2, iRow].Value != null)
                {
                    if (dataGridView1[2, iRow].Value.ToString() != "")
                    {
                        long ID = Convert.ToInt64(dataGridView1[2, iRow].Value.ToString());
                        Obj.Id = ID;
                        Obj.InvoiceNum = dataGridView1[3, iRow].Value.ToString();
                        Obj.InvDate = Convert.ToDateTime(dataGridView1[4, iRow].Value.ToString());
                        Obj.AccName = dataGridView1[8, iRow].Value.ToString();
                        // An empty amount cell, which FillGV leaves for a zero amount, is sent as
                        // "0".
                        Obj.Amt = dataGridView1[17, iRow].Value != null ? dataGridView1[17, iRow].Value.ToString() : "0";
                        Obj.TableName = "challan_transaction";
                        Obj.SectionName = "ChallanTransactionList";
                        Obj.StartPosition = FormStartPosition.CenterParent;
                        Obj.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the print by the print combo: Challan goes to Print_DelivaryChallan, while
        /// ChallanList and Transport call the handlers of the hidden Print List and Transport
        /// buttons. intRow is set from the current row first, so a grid with no current row ends in
        /// the catch.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                if (cmbPrintList.Text == "Challan")
                {
                    Print_DelivaryChallan();
                }
                else if (cmbPrintList.Text == "ChallanList")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints ChallanReport.Rpt for the ticked, visible rows through rptViewer, passing the Ids
        /// in an array instead of through the report table. A ticked row whose LR number (column 5)
        /// is empty or equal to "reference" cancels the print with a message. The parameters carry
        /// header visibility, a DMFactor from the INI file, the print type as the header, and the
        /// company name as the footer. The method has no catch of its own, so exceptions reach the
        /// caller.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            //init variables
            int n = dataGridView1.Rows.Count - 1;
            // k counts the accepted rows and is the next free slot in IId.
            int k = 0;
            // IId has one slot for every row except the last; only the first k slots are filled,
            // and the rest stay 0. Example: with 5 rows and rows 1 and 3 ticked, IId is {id of row
            // 1, id of row 3, 0, 0}.
            long[] IId = new long[n];

            List<long> vInvoiceId = new List<long>();

            // RptId has the same length, but only slot 0 is set, to 1.
            long[] RptId = new long[n];
            // check whether any checkbox checked or not
            for (int i = 0; i < n; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1[2, i].Value.ToString());
                            IId[k] = id;
                            k++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // if error then return else proceed
            if (k == 0)
            {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string strHeader = "N";
                if (OptWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    strHeader = "N";
                }
                //assign value to reports
                rptViewer myForm = new rptViewer();
                myForm.ReportName = "ChallanReport.Rpt";
                myForm.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint "T" is set only when Print Preview is unchecked; otherwise the
                // property is left alone.
                if (!chkPrintPreview.Checked)
                {
                    myForm.DirectPrint = "T";
                }
                // MaxCounter1 from the ChallanList section, "20" by default, is passed on
                // unchanged as the DMFactor parameter text.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                RptId[0] = 1;
                List<AmisysItem> Mylist = new List<AmisysItem>();
                Mylist.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                Mylist.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                Mylist.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                Mylist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                myForm.ParameterList = Mylist;
                myForm.intid = IId;
                myForm.Rptid = RptId;
                myForm.Show();
            }
        }

        /// <summary>
        /// Fills the print combo with the three texts that btnPrint_Click and button1_Click_1
        /// compare against, and selects Challan.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handler of the hidden button1: prints delivery challans only when the print combo shows
        /// Challan.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            string s = cmbPrintList.Text;
            if (cmbPrintList.Text == "Challan")
            {
                Print_DelivaryChallan();
            }
        }

        /// <summary>
        /// On close, clears the selected customer, item, supplier and agent Ids on Program.oGlobal.
        /// It also stores a fresh instance in Program.frmZChallansalesList, so the program holds a
        /// new form to show next time instead of this closed one.
        /// </summary>
        private void frmChallanListVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallansalesList = new frmChallanListVALRALIN();
        }

        /// <summary>
        /// Counts ticked rows for the single-record actions, skipping the last row and not checking
        /// visibility. It stops at the second ticked row, so intSelRecs ends at 0, 1 or 2, and
        /// intID and intRow hold the last ticked row it reached. Example: ticks on rows 2 and 5
        /// give a count of 2 with intRow 5, which the callers reject.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same checks and hand-off as btndirectInvoice_Click, but opens the GST invoice
        /// form frmGInvoiceVALRALINNew with the selected challan Ids and count.
        /// </summary>
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelChallan = 0;

                strInvoicesList = Get_Selected_Invoices(ref intSelChallan);

                int n = dataGridView1.Rows.Count;
                int i = 0;

                long custid = 0;

                for (int j = 0; j < n; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        string ch = dataGridView1[36, j].Value.ToString();

                        if (ch == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }

                        if (i == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1[7, j].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1[7, j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        i++;
                    }
                }

                if (intSelChallan <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Forms.GInvoice.frmGInvoiceVALRALINNew frmGInvoice = new frmGInvoiceVALRALINNew();
                frmGInvoice.SaveFlag = "New";
                frmGInvoice.Flag = "N";
                frmGInvoice.strChallanId = strInvoicesList;
                frmGInvoice.SelectedChallanNo = intSelChallan;
                frmGInvoice.DirectFlag = "T";


                frmGInvoice.MdiParent = MdiParent;
                frmGInvoice.Show();
                frmGInvoice.Fill_DirectData_FromChallan(strInvoicesList);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
