/*
 * Lists invoice and opening-reference records for a chosen period, customer, agent, city and
 * invoice-number range, and lets the user tick rows to print reports, send SMS, update commission
 * or received flags, or edit, delete or clear a single record. Fill_InviceGridView copies the
 * on-screen filters into ObjInvoiceFilter, FillGV loads rows from the data layer into the shared
 * table dt and binds it, and Set_Color_CalculateTotal writes the amount total into the grid's last
 * row, which most selection loops stop before. GvId and intRow carry the record being worked on
 * from a button handler to the form it opens and on to the next Activated event, where
 * Update_FillGV reloads just that record. Report actions read the tick column (column 0), build a
 * comma-separated R_Id list and pass it to a report viewer either as a parameter or through
 * staging data filled by the data layer. UpdateAFlag and FilterFlag decide what Activated does and
 * when filter handlers may reload.
 */
namespace ABM_6.Forms.Invoice
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using Weldano;
    using ABM_6.Reports.Master;
    using ABM_6.MDI;
    using ABM6_Invoice.Defination;
    using System.IO;
    using System.Drawing;
    using ABM6_Account;
    using ClassLibrary1;
    using ABM6_Item;
    using ABM_6.Forms.Voucher;
    using System.Collections.Generic;

    /// <summary>
    /// Most methods wrap their body in the same try/catch, which formats the error with the form
    /// and method name, shows it and writes it to the exception log. Print_Invoice1,
    /// Print_DelivaryChallan, Print_DelivaryChallan_Double, Print_Challan, Print_HasteInvoice,
    /// Send_Message, GET_Date and Update_FillGV have no handler of their own, so their errors go to
    /// whichever caller's catch is active.
    /// </summary>
    public class frmInvoiceOpeningReference : Form
    {
        private Label label6;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 'T' makes the next Activated run the full setup: columns, combos, default period and
        /// first load. btnGenerateComm_Click sets it to 'F' before opening the commission form, so
        /// the activation that follows only reloads the grid and sets it back to 'T'.
        /// </summary>
        public string UpdateAFlag = "T";
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        public long InvoiceId;
        /// <summary>
        /// Holds the filter from the last Fill_InviceGridView. Update_FillGV reuses it when it
        /// reloads a single record, so that reload follows the same period, customer, agent, city
        /// and number range as the list on screen.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// R_Id of the record a button is acting on. Activated treats a non-zero value together
        /// with intRow &gt;= 0 as a record handed to another form, refreshes only that record and
        /// sets it back to 0.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index of that record. Set_Color_CalculateTotal uses it, when greater than 0, to
        /// put the current cell back after a rebind, and sets it to -1 once used when no GvId is
        /// pending.
        /// </summary>
        public int intRow;
        private Panel pnlHeader;
        private Label lblHeader;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        /// <summary>
        /// Tooltip that BtnUpAComm_MouseHover attaches to the commission update button.
        /// </summary>
        private ToolTip DescTip = new ToolTip();
        public string[] ReportNameInvoice;
        /// <summary>
        /// Shared buffer for the error and status texts each handler shows and logs; every use
        /// overwrites it.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Handlers such as cmbSales_SelectedIndexChanged reload the grid only while this is 'T'.
        /// Activated sets it to 'F' at the start of its setup branch and back to 'T' once the first
        /// load is done.
        /// </summary>
        public string FilterFlag = "F";
        private GroupBox gbWork;
        private GroupBox gbWork1;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        /// <summary>
        /// Rows currently bound to the grid. FillGV replaces it, DELETE_Function and Update_FillGV
        /// change it in place and then swap in a sorted copy, and the totals, search and
        /// positioning code read it.
        /// </summary>
        private DataTable dt = new DataTable();
        private Label label3;
        private TextBox txtInvoiceNo;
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
        private Button btnDueList;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private TextBox txtSerch;
        private GroupBox groupBox1;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox ChkWithAddress;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label5;
        private Label label4;
        private ComboBox cmbOrderBy;
        private CheckBox chkshowLastyer;
        private CheckBox chkSelf;
        private CheckBox chkcustAdd;
        private CheckBox chkInsurance;

        public frmInvoiceOpeningReference()
        {
            InitializeComponent();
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
        /// Builds the layout in nested areas: a header panel with the title, a work area holding
        /// the filter group (period control, customer and agent pickers, invoice number, city,
        /// Filter button) above the grid group (select-all box, search box, grid), and a footer
        /// panel of action buttons. Many footer buttons and options start hidden; Activated makes
        /// btnPrintNew visible. KeyPreview is on so the form's KeyPress sees Enter from any
        /// control. The grid starts with only the Check tick column, which AddColumns clears when
        /// it rebuilds the columns from the stored layout.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.label6 = new Label();
            this.pnlFooter = new Panel();
            this.chkSelf = new CheckBox();
            this.chkcustAdd = new CheckBox();
            this.chkInsurance = new CheckBox();
            this.cmbOrderBy = new ComboBox();
            this.ChkWithAddress = new CheckBox();
            this.btnPrintNew = new Button();
            this.btnDelete = new Button();
            this.btnGenerateComm = new Button();
            this.btnEdit = new Button();
            this.txtAgnetCommPer = new TextBox();
            this.btnCancel = new Button();
            this.chkPrintPreview = new CheckBox();
            this.btnUpdateLRNo = new Button();
            this.BtnUpAComm = new Button();
            this.btnRCVD = new Button();
            this.cmbPrintList = new ComboBox();
            this.btnSMSSeviceNew = new Button();
            this.cmbInvoiceType = new ComboBox();
            this.btnChalln = new Button();
            this.btnInvoiceList1 = new Button();
            this.lblInvoiceType = new Label();
            this.cmbsendSMS = new ComboBox();
            this.btnTransport = new Button();
            this.btnInvoiceNew = new Button();
            this.btnAgenDuelist = new Button();
            this.btnPackingSlip = new Button();
            this.btnInvoiceList = new Button();
            this.btnsalesRegister = new Button();
            this.btnDueList = new Button();
            this.btnFilter = new Button();
            this.cmbItemGrp = new ComboBox();
            this.label1 = new Label();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.label7 = new Label();
            this.gbWork = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.label10 = new Label();
            this.label2 = new Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtInvoiceNo = new TextBox();
            this.label3 = new Label();
            this.txtCity = new TextBox();
            this.gbWork1 = new GroupBox();
            this.chkshowLastyer = new CheckBox();
            this.dataGridView1 = new DataGridView();
            this.Check = new DataGridViewCheckBoxColumn();
            this.chkSelectAll = new CheckBox();
            this.txtSerch = new TextBox();
            this.gbMain = new GroupBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.IndianRed;
            this.label6.Location = new Point(97, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(145, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkSelf);
            this.pnlFooter.Controls.Add(this.chkcustAdd);
            this.pnlFooter.Controls.Add(this.chkInsurance);
            this.pnlFooter.Controls.Add(this.cmbOrderBy);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnGenerateComm);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.txtAgnetCommPer);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
            this.pnlFooter.Controls.Add(this.BtnUpAComm);
            this.pnlFooter.Controls.Add(this.btnRCVD);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnSMSSeviceNew);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // chkSelf
            // 
            this.chkSelf.AutoSize = true;
            this.chkSelf.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkSelf.Location = new Point(490, 0);
            this.chkSelf.Name = "chkSelf";
            this.chkSelf.Size = new Size(51, 19);
            this.chkSelf.TabIndex = 173;
            this.chkSelf.Text = "Self";
            this.chkSelf.UseVisualStyleBackColor = true;
            this.chkSelf.Visible = false;
            // 
            // chkcustAdd
            // 
            this.chkcustAdd.AutoSize = true;
            this.chkcustAdd.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkcustAdd.Location = new Point(403, 18);
            this.chkcustAdd.Name = "chkcustAdd";
            this.chkcustAdd.Size = new Size(82, 19);
            this.chkcustAdd.TabIndex = 172;
            this.chkcustAdd.Text = "Cust.Add";
            this.chkcustAdd.UseVisualStyleBackColor = true;
            this.chkcustAdd.Visible = false;
            // 
            // chkInsurance
            // 
            this.chkInsurance.AutoSize = true;
            this.chkInsurance.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkInsurance.Location = new Point(403, 0);
            this.chkInsurance.Name = "chkInsurance";
            this.chkInsurance.Size = new Size(89, 19);
            this.chkInsurance.TabIndex = 171;
            this.chkInsurance.Text = "Insurance";
            this.chkInsurance.UseVisualStyleBackColor = true;
            this.chkInsurance.Visible = false;
            // 
            // cmbOrderBy
            // 
            this.cmbOrderBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOrderBy.FormattingEnabled = true;
            this.cmbOrderBy.Location = new Point(109, 2);
            this.cmbOrderBy.Name = "cmbOrderBy";
            this.cmbOrderBy.Size = new Size(66, 23);
            this.cmbOrderBy.TabIndex = 170;
            this.cmbOrderBy.Visible = false;
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ChkWithAddress.Location = new Point(3, 0);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new Size(109, 19);
            this.ChkWithAddress.TabIndex = 167;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            this.ChkWithAddress.Visible = false;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = FlatStyle.Flat;
            this.btnPrintNew.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnPrintNew.ForeColor = Color.Purple;
            this.btnPrintNew.Location = new Point(350, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new Size(45, 24);
            this.btnPrintNew.TabIndex = 164;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Visible = false;
            this.btnPrintNew.Click += new EventHandler(this.btnPrintNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(893, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(52, 24);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnGenerateComm
            // 
            this.btnGenerateComm.FlatStyle = FlatStyle.Flat;
            this.btnGenerateComm.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnGenerateComm.ForeColor = Color.Purple;
            this.btnGenerateComm.Location = new Point(661, 2);
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Size = new Size(65, 24);
            this.btnGenerateComm.TabIndex = 161;
            this.btnGenerateComm.Text = "&A.Comm";
            this.btnGenerateComm.UseVisualStyleBackColor = true;
            this.btnGenerateComm.Visible = false;
            this.btnGenerateComm.Click += new EventHandler(this.btnGenerateComm_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(856, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(37, 24);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAgnetCommPer.Location = new Point(550, 5);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Size = new Size(42, 20);
            this.txtAgnetCommPer.TabIndex = 160;
            this.txtAgnetCommPer.Visible = false;
            this.txtAgnetCommPer.KeyPress += new KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(945, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(59, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new Point(3, 18);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(71, 17);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.FlatStyle = FlatStyle.Flat;
            this.btnUpdateLRNo.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnUpdateLRNo.ForeColor = Color.Purple;
            this.btnUpdateLRNo.Location = new Point(811, 2);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new Size(45, 24);
            this.btnUpdateLRNo.TabIndex = 12;
            this.btnUpdateLRNo.Text = "&LRNo";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Visible = false;
            this.btnUpdateLRNo.Click += new EventHandler(this.btnUpdateLRNo_Click);
            // 
            // BtnUpAComm
            // 
            this.BtnUpAComm.FlatStyle = FlatStyle.Flat;
            this.BtnUpAComm.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.BtnUpAComm.ForeColor = Color.Purple;
            this.BtnUpAComm.Location = new Point(594, 2);
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Size = new Size(64, 24);
            this.BtnUpAComm.TabIndex = 159;
            this.BtnUpAComm.Text = "&U.Comm";
            this.BtnUpAComm.UseVisualStyleBackColor = true;
            this.BtnUpAComm.Visible = false;
            this.BtnUpAComm.Click += new EventHandler(this.BtnUpAComm_Click);
            this.BtnUpAComm.MouseHover += new EventHandler(this.BtnUpAComm_MouseHover);
            // 
            // btnRCVD
            // 
            this.btnRCVD.FlatStyle = FlatStyle.Flat;
            this.btnRCVD.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnRCVD.ForeColor = Color.Purple;
            this.btnRCVD.Location = new Point(727, 2);
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Size = new Size(43, 24);
            this.btnRCVD.TabIndex = 11;
            this.btnRCVD.Text = "&Rcvd";
            this.btnRCVD.UseVisualStyleBackColor = true;
            this.btnRCVD.Visible = false;
            this.btnRCVD.Click += new EventHandler(this.btnRCVD_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(177, 2);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(167, 23);
            this.cmbPrintList.TabIndex = 4;
            this.cmbPrintList.Visible = false;
            this.cmbPrintList.SelectedIndexChanged += new EventHandler(this.cmbPrintList_SelectedIndexChanged);
            // 
            // btnSMSSeviceNew
            // 
            this.btnSMSSeviceNew.FlatStyle = FlatStyle.Flat;
            this.btnSMSSeviceNew.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.btnSMSSeviceNew.ForeColor = Color.Purple;
            this.btnSMSSeviceNew.Location = new Point(770, 2);
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Size = new Size(41, 24);
            this.btnSMSSeviceNew.TabIndex = 10;
            this.btnSMSSeviceNew.Text = "&SMS";
            this.btnSMSSeviceNew.UseVisualStyleBackColor = true;
            this.btnSMSSeviceNew.Visible = false;
            this.btnSMSSeviceNew.Click += new EventHandler(this.btnSMSSeviceNew_Click);
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.FormattingEnabled = true;
            this.cmbInvoiceType.Location = new Point(15, 0);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new Size(84, 23);
            this.cmbInvoiceType.TabIndex = 156;
            this.cmbInvoiceType.Visible = false;
            // 
            // btnChalln
            // 
            this.btnChalln.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnChalln.ForeColor = Color.Purple;
            this.btnChalln.Location = new Point(12, 747);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Size = new Size(84, 21);
            this.btnChalln.TabIndex = 33;
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.UseVisualStyleBackColor = true;
            this.btnChalln.Visible = false;
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList1.ForeColor = Color.Purple;
            this.btnInvoiceList1.Location = new Point(12, 747);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Size = new Size(84, 21);
            this.btnInvoiceList1.TabIndex = 27;
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.UseVisualStyleBackColor = true;
            this.btnInvoiceList1.Visible = false;
            this.btnInvoiceList1.Click += new EventHandler(this.btnInvoiceList1_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoiceType.Location = new Point(12, 750);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new Size(86, 15);
            this.lblInvoiceType.TabIndex = 21;
            this.lblInvoiceType.Text = "Invoice Type";
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbsendSMS.FormattingEnabled = true;
            this.cmbsendSMS.Location = new Point(12, 747);
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Size = new Size(84, 23);
            this.cmbsendSMS.TabIndex = 10;
            this.cmbsendSMS.Visible = false;
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = Color.Purple;
            this.btnTransport.Location = new Point(12, 747);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new Size(84, 21);
            this.btnTransport.TabIndex = 2;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceNew.ForeColor = Color.Purple;
            this.btnInvoiceNew.Location = new Point(12, 747);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Size = new Size(84, 21);
            this.btnInvoiceNew.TabIndex = 34;
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.UseVisualStyleBackColor = true;
            this.btnInvoiceNew.Visible = false;
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAgenDuelist.ForeColor = Color.Purple;
            this.btnAgenDuelist.Location = new Point(12, 747);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Size = new Size(84, 21);
            this.btnAgenDuelist.TabIndex = 31;
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.UseVisualStyleBackColor = true;
            this.btnAgenDuelist.Visible = false;
            this.btnAgenDuelist.Click += new EventHandler(this.btnAgenDuelist_Click);
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPackingSlip.ForeColor = Color.Purple;
            this.btnPackingSlip.Location = new Point(12, 747);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Size = new Size(84, 21);
            this.btnPackingSlip.TabIndex = 1;
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.UseVisualStyleBackColor = true;
            this.btnPackingSlip.Visible = false;
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList.ForeColor = Color.Purple;
            this.btnInvoiceList.Location = new Point(12, 747);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Size = new Size(84, 21);
            this.btnInvoiceList.TabIndex = 3;
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.UseVisualStyleBackColor = true;
            this.btnInvoiceList.Visible = false;
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnsalesRegister.ForeColor = Color.Purple;
            this.btnsalesRegister.Location = new Point(12, 747);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Size = new Size(84, 21);
            this.btnsalesRegister.TabIndex = 29;
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.UseVisualStyleBackColor = true;
            this.btnsalesRegister.Visible = false;
            this.btnsalesRegister.Click += new EventHandler(this.btnsalesRegister_Click);
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = Color.Purple;
            this.btnDueList.Location = new Point(12, 747);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new Size(84, 21);
            this.btnDueList.TabIndex = 30;
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(953, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(46, 25);
            this.btnFilter.TabIndex = 32;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbItemGrp.ForeColor = Color.Blue;
            this.cmbItemGrp.FormattingEnabled = true;
            this.cmbItemGrp.Location = new Point(90, 7);
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.Size = new Size(18, 23);
            this.cmbItemGrp.TabIndex = 3;
            this.cmbItemGrp.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(87, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Group Name:";
            this.label1.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbInvoiceType);
            this.pnlHeader.Controls.Add(this.cmbItemGrp);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Controls.Add(this.label7);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(172, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(729, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "INVOICE  LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new EventHandler(this.lblHeader_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.Purple;
            this.label7.Location = new Point(12, 16);
            this.label7.Name = "label7";
            this.label7.Size = new Size(70, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "&5Sales A/c";
            this.label7.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.alstagent);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Location = new Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1004, 93);
            this.groupBox1.TabIndex = 179;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new Point(16, 9);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // alstagent
            // 
            this.alstagent.Location = new Point(410, 39);
            this.alstagent.Name = "alstagent";
            this.alstagent.SelId = 0;
            this.alstagent.SelText = "";
            this.alstagent.Size = new Size(207, 22);
            this.alstagent.TabIndex = 16;
            this.alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstagent_SelIndexChanged);
            this.alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstagent_ShowList);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(5, 13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label2.ForeColor = Color.IndianRed;
            this.label2.Location = new Point(347, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(47, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "Agent:";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new Point(410, 14);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new Size(207, 22);
            this.alstFilter.TabIndex = 4;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new Point(694, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new Size(103, 21);
            this.txtInvoiceNo.TabIndex = 6;
            this.txtInvoiceNo.KeyPress += new KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label3.ForeColor = Color.IndianRed;
            this.label3.Location = new Point(627, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(51, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "Inv No:";
            // 
            // txtCity
            // 
            this.txtCity.Location = new Point(837, 15);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(110, 21);
            this.txtCity.TabIndex = 10;
            this.txtCity.TextChanged += new EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new KeyEventHandler(this.txtCity_KeyDown);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.gbWork1.Location = new Point(4, 100);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(1002, 453);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Checked = true;
            this.chkshowLastyer.CheckState = CheckState.Checked;
            this.chkshowLastyer.Font = new Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new Point(88, 13);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new Size(117, 19);
            this.chkshowLastyer.TabIndex = 1;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.Visible = false;
            this.chkshowLastyer.CheckedChanged += new EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(3, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.Size = new Size(975, 414);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Microsoft Sans Serif", 9F);
            this.chkSelectAll.Location = new Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new Size(250, 24);
            this.txtSerch.TabIndex = 6;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.ForeColor = Color.IndianRed;
            this.label4.Location = new Point(803, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(30, 17);
            this.label4.TabIndex = 33;
            this.label4.Text = "City";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.IndianRed;
            this.label5.Location = new Point(345, 17);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 17);
            this.label5.TabIndex = 34;
            this.label5.Text = "&Customer";
            // 
            // frmInvoiceOpeningReference
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.btnsalesRegister);
            this.Controls.Add(this.cmbsendSMS);
            this.Controls.Add(this.lblInvoiceType);
            this.Controls.Add(this.btnInvoiceNew);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnInvoiceList1);
            this.Controls.Add(this.btnInvoiceList);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.btnChalln);
            this.Controls.Add(this.btnPackingSlip);
            this.Controls.Add(this.btnAgenDuelist);
            this.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmInvoiceOpeningReference";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmInvoiceOpeningReference_Load);
            this.Activated += new EventHandler(this.frmInvoiceOpeningReference_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmInvoiceOpeningReference_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmInvoiceOpeningReference_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Logs start, applies the theme and the current user's rights, and logs the end. Grid
        /// columns, combos, the default period and the first load are left to Activated, which
        /// repeats the theme and rights as part of its setup.
        /// </summary>
        private void frmInvoiceOpeningReference_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print choices that btnPrintNew_Click and the Print_* methods compare by their
        /// exact text, so an entry's wording must match those comparisons. Texts without a branch
        /// of their own fall through to Print_InvoiceListNew and its default report pair. The order
        /// combo gets Date and InvNo, which the list prints map to 'D' and 'N'.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Aknowledgement");
                cmbPrintList.Items.Add("Ackn.Receipt");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                // Setting Text to an item selects it, which raises
                // cmbPrintList_SelectedIndexChanged and sets the With Address box for Invoice.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the hidden Preview box from the company INI PrintPreview key: 'T' checks it, 'F'
        /// clears it, and any other value, including the empty default for a missing key, leaves it
        /// as it was. Several print methods send straight to the printer while it is clear and open
        /// a viewer while it is checked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strINIValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                if (strINIValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strINIValue == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, so it is also where the results of forms opened
        /// from here (editor, LR number dialog, commission form) are picked up. Three paths:
        /// refresh one pending record, full setup when UpdateAFlag is 'T', or a plain reload when
        /// it is 'F'.
        /// </summary>
        private void frmInvoiceOpeningReference_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // A pending GvId with a valid row means a record went to another form, as
                // btnEdit_Click does with the editor; only that record is fetched again instead of
                // the whole list.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Cleared so the next activation without a newly pending record goes through
                    // the setup or reload branch below.
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    // UpdateAFlag stays 'T' after this setup, so every activation without a
                    // pending record repeats it, including resetting the period to the INI default
                    // and reloading the list.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        With_Address_CheckBox();
                        // With btnCancel as the form's cancel button, pressing Escape runs
                        // btnCancel_Click and closes the form.
                        CancelButton = btnCancel;
                        // Period falls back to 'D' (a date range) and PeriodDays to 7 when the
                        // keys are missing; a non-numeric PeriodDays makes int.Parse throw into
                        // the catch before any load.
                        string strPeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        // 'M' shows a month: both dates are set to today and the control is left
                        // in month mode.
                        if (strPeriodType == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string months = DateTime.Now.Month.ToString();
                            string years = DateTime.Now.Year.ToString();
                            int days = DateTime.Now.Day;
                            string Fromdate;
                            // Example with PeriodDays 7: on day 20 the range starts on day 13 of
                            // the same month; on day 5, which is not more than 7, it starts on day
                            // 1, so the range never reaches back into the previous month.
                            if (days > PeriodDays)
                            {
                                // Built as day/month/year text and read back in that same order.
                                Fromdate = (days - PeriodDays) + "/" + months + "/" + years;
                            }
                            else
                            {
                                Fromdate = "01/" + months + "/" + years;
                            }
                            // The d/M/yyyy pattern accepts the unpadded day and month built above,
                            // and the invariant culture keeps parsing independent of the machine's
                            // date settings.
                            amPeriod.FromDate = DateTime.ParseExact(Fromdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }
                        // First load with the default period and whatever customer, agent, city
                        // and invoice-number filters are currently set.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Back from the commission form opened by btnGenerateComm_Click: the flag
                        // is restored and the list reloaded with the user's current period and
                        // filters instead of the defaults.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Focus goes to the period control on every path so the range can be changed at
                // once.
                amPeriod.Focus();
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the on-screen filters into ObjInvoiceFilter and loads the grid through FillGV.
        /// The Filter button, Enter anywhere on the form, a customer or agent choice, every change
        /// of the city text and the filter combo handlers all come here. The period is also kept as
        /// yyyy-MM-dd text in strSDate and strEDate.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime sVoucherDateNew;
                sVoucherDateNew = amPeriod.FromDate;
                strSDate = sVoucherDateNew.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sVoucherDateNew;
                DateTime eVoucherDateNew = amPeriod.ToDate;
                strEDate = eVoucherDateNew.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = eVoucherDateNew;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else { ObjInvoiceFilter.City = ""; }
                string strInvNo1 = "0";
                string strInvNo2 = "0";
                // Invoice number box: empty clears the number filter, a single number sets both
                // ends to it, and 'a-b' gives a range; both ends go through GetInvoiceNumber
                // before they are stored in strStartNum and strEndNum.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvNo = txtInvoiceNo.Text.ToString();
                    // Traced: '12-5' gives x = 2 and ends '12' and '5', swapped to 5 and 12; '-7'
                    // leaves the start at '0' and gives 0 to 7; '7-' leaves the end at '0', and
                    // the swap turns it into 0 to 7 as well.
                    if (strInvNo.Contains("-"))
                    {
                        int Length = strInvNo.Length;
                        int x = strInvNo.IndexOf("-");
                        if (x > 0)
                            strInvNo1 = strInvNo.Substring(0, x);
                        if (!(Length == x + 1))
                            strInvNo2 = strInvNo.Substring(x + 1);
                        string temp = "";
                        // A non-numeric part makes Parse throw; the catch then shows the error and
                        // the grid keeps its previous rows. txtInvoiceNo_KeyPress limits typed
                        // input to digits and one dash.
                        if (long.Parse(strInvNo1) > int.Parse(strInvNo2))
                        {
                            temp = strInvNo1;
                            strInvNo1 = strInvNo2;
                            strInvNo2 = temp;

                        }
                        // InvoiceNo keeps the raw text, dash included, next to the converted ends.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvNo2));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so '15' filters from
                        // 15 to 15.
                        strInvNo1 = txtInvoiceNo.Text;
                        strInvNo2 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvNo2));
                    }
                }
                else
                {
                    string str = "";
                    ObjInvoiceFilter.InvoiceNo = str;
                }
                
                // A picker SelId of 0 is passed on as it stands; btnGenerateComm_Click treats an
                // agent SelId of 0 as no agent chosen.
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                // This screen has no amount bounds: -1 tells ReadAll_OpeningReferenceList to skip them.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the period to use: the control's dates, unless the last-year box is checked and
        /// the INI Common Year key is not 1. Then it spans April 1 of the year in the first four
        /// characters of Year1 to March 31 of the year at characters 5 to 8 of Program.CurrentYear;
        /// with Year1 starting with year Y and CurrentYear holding year Z at offset 5, the result
        /// is April 1 of Y to March 31 of Z.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if ((chkshowLastyer.Checked))
            {
                // A missing Year key yields the default 'F', and int.Parse throws to the caller,
                // since this method has no handler.
                int y = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (y == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strFromDate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string currentYear = Program.CurrentYear;
                    strFromDate = strFromDate.Substring(0, 4);
                    // Substring(5, 4) needs CurrentYear to be at least nine characters long.
                    currentYear = currentYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(strFromDate + "-04-01");
                    dtT = Convert.ToDateTime(currentYear + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the layout stored under DBOpeningSalesInvoiceList, which
        /// removes the designer's Check column. The rest of the form needs column 0 to be the tick
        /// column and columns named R_Id, R_Date, R_AMt, IM_InvoiceNo, IM_Date, IM_BillAmt,
        /// IM_CommId, Flag, CustName and others to exist, since it reads them by name.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                #region Create DataGridView Columns
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBOpeningSalesInvoiceList", ref dataGridView1, "T");
                // Users cannot remove rows with the Delete key; deletion only goes through
                // btnDelete_Click.
                dataGridView1.AllowUserToDeleteRows = false;
                // Binding dt later adds no columns of its own, so the grid shows only the columns
                // set up above.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps a blank row at the end of the bound grid;
                // Set_Color_CalculateTotal writes the amount total into it, and most selection
                // loops stop before it.
                dataGridView1.AllowUserToAddRows = true;
                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void With_Address_CheckBox()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When InvTypeOption is 'T' the invoice-type label and combo are hidden; otherwise
        /// InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on are read, each as
        /// 'number,name', and added as items. Example: '3,Retail' gives number '3' and name
        /// 'Retail'; only the first comma splits, so '3,Retail,North' gives the name
        /// 'Retail,North'.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string Key;
                string[] InvoiceString = new string[10];
                string value;
                string InvoiceType;
                string InvoiceTypeNumber;
                string InvoiceTypeName;
                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (strInvTypeOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    // The count is parsed on every pass of the loop condition; an empty or
                    // non-numeric count throws into the catch before any item is added.
                    for (int i = 0; i < int.Parse(value.ToString()); i++)
                    {
                        Key = "InvoiceType" + i.ToString();
                        InvoiceString[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", Key, "");
                        InvoiceTypeNumber = InvoiceString[i].Substring(0, InvoiceString[i].IndexOf(','));
                        InvoiceString[i] = InvoiceString[i].Substring(InvoiceString[i].IndexOf(',') + 1, InvoiceString[i].Length - InvoiceTypeNumber.Length - 1);
                        InvoiceTypeName = InvoiceString[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(InvoiceTypeNumber, 0, InvoiceString[i], 0));
                    }
                    // Selects the first entry, so a count of 0 makes Items[0] throw into the
                    // catch.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies fixed widths, shows columns 1 to 4 and sets white and pink row colours with blue
        /// selection; it needs at least five columns.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice editor for one record. With CurrentRowFlag 'T' the record is the
        /// single ticked row; otherwise it is the current row, and the last row is ignored. GvId
        /// stays set after the editor opens, so when this form becomes active again Activated
        /// reloads just that record.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Get_Selected_Invoices stops counting at 2, so this test catches anything but
                    // exactly one tick; all ticks are then cleared, the last row's included, and
                    // the current cell moves to the tick column of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        return;
                    // The last grid row holds the total and has no record, so nothing happens for
                    // it.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) 
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["R_Id", intRow].Value.ToString());
                    }
                }
                // Rows whose second cell is styled light yellow are refused; the same colour test
                // guards delete and several staging prints.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A true result is shown as money already received against the bill; the user may
                // still go on by answering Yes.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result)
                {
                    DialogResult dlgResult = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    { return; }
                    else { }
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);
                // The editor is an MDI child shown without blocking, so this method returns at
                // once; the refresh happens on the later Activated, driven by the GvId left set
                // here.
                frmInvoiceEVRARANew obj = new frmInvoiceEVRARANew();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.GvId = Convert.ToInt64(GvId.ToString());
                obj.MdiParent = this.MdiParent;
                obj.Show();
                // Filled after Show, with the same id that was set on the editor.
                obj.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces dt with a fresh table read for the filter, binds it and redraws the total row.
        /// The parameter has the same name as the field; Fill_InviceGridView passes that field.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // A new table each time means no rows or ticks from the previous load survive.
                Program.ObjInvoiceDL.ReadAll_OpeningReferenceList(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Writes Sum(R_AMt) of dt into the R_AMt cell of the grid's last row, paints that row with
        /// the program's last-row colours and, when intRow is above 0, moves the current cell back:
        /// with GvId set it finds the record by R_Id in dt and goes to its index, otherwise it goes
        /// to row intRow and resets intRow to -1. Any error, such as an empty grid or a GvId no
        /// longer in dt, is swallowed without a message.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Compute gives DBNull when dt has no rows, and its text is empty, so no total is
                // written then.
                if (dt.Compute("Sum(R_AMt)", "") != null && dt.Compute("Sum(R_AMt)", "").ToString() != "")
                {
                    dataGridView1["R_AMt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(R_AMt)", "");
                }
                dataGridView1.Focus();
                // The last row is coloured on every call, so sorting or rebinding must be followed
                // by this method to keep it marked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        // The index found in dt is used as the grid row index, which holds while
                        // the grid shows dt in its own row order.
                        DataRow[] DR = dt.Select("R_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(DR[0]);
                        dataGridView1.CurrentCell = dataGridView1["R_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["R_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes GvId through the data layer, then removes its row from dt instead of reloading,
        /// sorts the remaining rows by IM_date and IM_InvoiceNo into a new table and rebinds. GvId
        /// is cleared before the total is redrawn, so Set_Color_CalculateTotal puts the cursor on
        /// row intRow, which now holds the next record, and resets intRow.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The success message is shown before dt is touched, so a failure in the local
                // removal below still follows a database delete that has already run.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // DR[0] needs the record to be present in dt; if it is not, the index error
                // reaches the catch and the grid keeps the deleted row.
                DataRow[] DR = dt.Select("R_Id='" + GvId + "'");
                int x = dt.Rows.IndexOf(DR[0]);
                dt.Rows.RemoveAt(x);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable copies the sorted view into a new table, which then replaces dt and
                // becomes the grid's source.
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same record choice as btnEdit_Click, then a chain of refusals before the confirmation:
        /// light-yellow rows, rows with a positive bill amount whose Flag is 'C' or 'P' unless
        /// IM_CashCredit is 'Cash', and records for which Validate_InvoiceDelete returns true.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["R_Id", intRow].Value.ToString());
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // Example: a bill of 500 with Flag 'P' and IM_CashCredit 'Credit' is refused here;
                // the same bill marked 'Cash' goes on to Validate_InvoiceDelete; a bill amount of
                // 0 skips this check whatever its flag.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;

                        }
                    }
                }
                // Here a true result means the record may not be deleted, the reverse sense of how
                // the Yes/No prompt is reached.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes deletes. GvId is cleared below for either answer, so the next
                // activation does not take it for a record handed to another form.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the R_Id values of ticked, visible rows as a comma list, with their count in
        /// intSelRecs. For ticks on ids 4 and 9 it returns '4,9' and 2; with no ticks it returns an
        /// empty string and 0. It scans every row including the last, and returns null after
        /// reporting an error.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;

                for (int i = 0; i < Count; i++)
                {
                    // Convert.ToBoolean reads the 1 and 0 written by chkSelectAll_Click as well as
                    // true and false; a null cell counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // Hidden rows are skipped even if ticked, so only rows the user can see
                        // are used.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma, so '4,9,' becomes '4,9'.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Same id list as Get_Selected_Invoices, and sets Result to true when any selected row's
        /// Flag is not 'C' or its AgentName cell is coloured yellow-green. Result is only ever set
        /// to true here, so the caller must pass false in; btnGenerateComm_Click does, and refuses
        /// the action when it comes back true.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;

                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Example: rows with Flag 'C', 'C' and 'P' give Result true because of
                            // the third; three 'C' rows with plain AgentName cells leave it false.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer picker's id and text, so the previous customer no longer filters the
        /// next load.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Prepares the customer picker's popup each time it opens: placed relative to the work
        /// area, 420 by 350, showing the customer group's accounts under the UserAccountList12
        /// section.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // The group number decides which accounts the list shows; alstagent_ShowList uses
                // the agent group instead.
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a customer reloads the list at once with the new customer filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Forces month mode while the last-year box is checked.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears every row except the last, writing 1 or 0, which the selection loops
        /// read through Convert.ToBoolean. Rows hidden by the search are changed too, but loops
        /// that check Visible ignore them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Count;
                if (chkSelectAll.Checked)
                {
                    Count = dataGridView1.Rows.Count;
                    // Count - 1 keeps the totals row out of the selection.
                    for (int i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if ((!chkSelectAll.Checked))
                {
                    Count = dataGridView1.Rows.Count;
                    for (int i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number dialog for the current row and, after it closes, reloads just that
        /// record through Update_FillGV. A grid with no current row throws at row.Index and ends in
        /// the catch.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The totals row has no record behind it, so the editor is not opened for it.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["R_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // Shown modally, so the refresh below runs only after the dialog is closed.
                frmUpdateLRNo obj = new frmUpdateLRNo();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.ShowDialog();
                // Needs GvId to be present in dt; Update_FillGV looks the row up by it.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter pressed in any control reaches this handler and reloads the
        /// list with the current filters.
        /// </summary>
        private void frmInvoiceOpeningReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows by column 5: rows whose value is 'reference' go to
        /// strIds2 and the opening-reference report, the rest to strIds1 and the invoice report.
        /// Each print choice names a pair of reports; texts without a branch keep
        /// rptInvoiceList.rpt and OPReferenceList1.rpt, and branches that set only ReportName keep
        /// the default reference report. Both viewers open when both lists are non-empty, and all
        /// ticks are cleared at the end.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds1 = "";
                string strIds2 = "";
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int Count = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;
                int intSelRecs1 = 0;
                long[] InvoiceIds = new long[Count];
                long[] refIds = new long[Count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null column 5 counts as an invoice row here.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                strIds2 = strIds2 + ID.ToString() + ",";
                                refIds[intSelRecs1] = ID;
                                intSelRecs1 = intSelRecs1 + 1;
                            }
                            else
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                strIds1 = strIds1 + ID.ToString() + ",";
                                InvoiceIds[intSelRecs] = ID;
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
                if (intSelRecs > 0 || intSelRecs1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                // Header 'Y' or 'N' follows the With Address box, which
                // cmbPrintList_SelectedIndexChanged sets from the chosen print item.
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                // 'D' orders by date; any other text in the order combo, which holds InvNo, gives
                // 'N'.
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }
                string ReportName = "";
                string ReportOpeningName = "";
                ReportName = "rptInvoiceList.rpt";
                ReportOpeningName = "OPReferenceList1.rpt";
                // Example: CustomerWiseSummary opens rptCustomerWiseSummary.rpt for invoice ids
                // and OPCustWiseSummary1.rpt for reference ids; Till Date Cust Due List changes
                // only the invoice report, so reference ids still go to OPReferenceList1.rpt.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportOpeningName= "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportOpeningName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportOpeningName= "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportOpeningName= "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportOpeningName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportOpeningName = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportOpeningName = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName = "AgentCommOutStanding.rpt";
                    ReportOpeningName = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "CommissionBillSummary.rpt";
                    ReportOpeningName = "CommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    ReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    ReportName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Transport-Haste")
                {
                    ReportName = "rptTransportHaste.rpt";
                }
                else if (cmbPrintList.Text == "Aknowledgement")
                {
                    ReportName = "rptAcknowledgement.rpt";
                }
                else if (cmbPrintList.Text == "Ackn.Receipt")
                {
                    ReportName = "rptInvoiceAckList.rpt";
                }
                // The period in the machine's short date format, passed as the Header parameter.
                string Header1 =
  "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                rptViewer obj = new rptViewer();

                List<AmisysItem> item = new List<AmisysItem>();
                
                // Any selected invoice id opens the invoice report, as the reference branch
                // below does for reference ids.
                if (strIds1.Length > 0)
                {
                    obj.ReportName = ReportName;
                    obj.ReportPath = Program.oGlobal.RptPath;
                    item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    item.Add(new AmisysItem("strIds1", 0, strIds1, 0));

                    item.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                    item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    item.Add(new AmisysItem("Header", 0, Header1, 0));
                    string strSdate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    item.Add(new AmisysItem("Todate", 0, strSdate.ToString(), 0));
                    string strHeader = "CUSTOMER DUE LIST";
                    item.Add(new AmisysItem("HeaderName", 0, strHeader, 0));
                    item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    string strBankAccIds = "";

                    // The bank and cash group ids are joined as 'bank,cash' and the result of
                    // GetIds for that list is passed as BankAccIds; the commission, discount,
                    // goods return and rate difference account ids follow as their own parameters.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    item.Add(new AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    item.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    item.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    item.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    item.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    item.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    item.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    obj.ParameterList = item;
                    obj.Show();
                }
                if (strIds2.Length>0)
                {
                    // A new viewer and parameter list are created so the invoice viewer shown
                    // above keeps its own report; the reference report gets only the address flag,
                    // its ids and the current year.
                    obj = new rptViewer();
                    obj.ReportName = ReportOpeningName;
                    obj.ReportPath = Program.oGlobal.RptPath;
                    item = new List<AmisysItem>();
                    item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    item.Add(new AmisysItem("strIds1", 0, strIds2, 0));
                    item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    obj.ParameterList = item;
                    obj.Show();
                }
                // Ticks are cleared after the viewers are opened, so a second print needs a fresh
                // selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens one viewer for both kinds of row. Here reference rows go to strIds1 and invoice
        /// rows to strIds2, the reverse of Print_InvoiceListNew, and an empty list becomes '0'.
        /// Only strIds1 is passed as a report parameter; the two id arrays are handed to the viewer
        /// through intid and intRefid. The report is rptInvoiceList.rpt unless a customer-wise or
        /// agent-wise summary is chosen.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds1 = "";
                string strIds2 = "";
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int Count = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;
                int intSelRecs1 = 0;

                long[] InvoiceIds = new long[Count];
                long[] refIds = new long[Count];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Each kind fills its own array with its own counter, so refIds and
                            // InvoiceIds hold only their kind, in grid order.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                refIds[intSelRecs] = ID;
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                            else
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                InvoiceIds[intSelRecs1] = ID;
                                strIds2 = strIds2 + ID.ToString() + ",";
                                intSelRecs1 = intSelRecs1 + 1;
                            }

                        }
                    }
                }
                if (intSelRecs > 0 || intSelRecs1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Example: two reference ids 7 and 8 and no invoice ids give strIds1 '7,8' and
                // strIds2 '0'.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }
                if (strIds2.Length > 0)
                {
                    strIds2 = strIds2.Substring(0, strIds2.Length - 1);
                }
                else
                {
                    strIds2 = "0";
                }
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                rptViewer obj = new rptViewer();
                obj.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    obj.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    obj.ReportName = "rptAgentWiseSummary.rpt";
                }
                string Header1 =
  "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, Header1, 0));
                obj.ParameterList = item;


                obj.intid = InvoiceIds;
                obj.intRefid = refIds;

                obj.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints through the staging path: clears the staging data with Delete_rpt_invoice(0),
        /// inserts the ticked, visible, non-light-yellow ids with Insert_Data_In_RptInvoice, then
        /// prints InvoiceList.rpt for Cust Due List or CustWiseInvoiceList.rpt otherwise, with the
        /// machine id as the first parameter.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                List<long> strItem = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // The clearing runs before the selection is checked, so an empty selection still
                // clears the staging data.
                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds1 = "";
                int intSelRecs1 = 0;
                strIds1 = "";

                strIds1 = "";

                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // Light-yellow rows are left out of the staging data instead of stopping
                        // the print.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs1 = intSelRecs1 + 1;
                            }
                        }
                    }
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                    no_of_record = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);
                }
                else
                {
                    strIds1 = "";
                }
                // The message comes after the staging steps, so it only reports that nothing was
                // selected.
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                rptViewerCustomer obj = new rptViewerCustomer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    obj.ReportName = "InvoiceList.rpt";
                }
                else
                {
                    obj.ReportName = "CustWiseInvoiceList.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] aStrItem = new string[10];
                aStrItem[0] = Program.oGlobal.MacId.ToString();
                // With Preview clear the report goes straight to the printer; with it checked a
                // viewer opens with the machine id in its first item.
                if (!(chkPrintPreview.Checked))
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(obj.ReportName, Program.oGlobal.RptPath, 3, aStrItem);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                int Count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the ticked, visible ids straight to the report as strIds1 with the address flag,
        /// the period heading, date order and a fixed CUSTOMER DUE LIST heading; rptCustDueList.rpt
        /// for Cust Due List and rptCustDueListL.rpt for any other item.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int Count = dataGridView1.Rows.Count - 1;
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int intSelRecs1 = 0;
                long[] Ids = new long[Count];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            Ids[intSelRecs1] = ID;
                            strIds1 = strIds1 + ID.ToString() + ",";
                            intSelRecs1 = intSelRecs1 + 1;
                        }
                    }
                }
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }

                rptViewer obj = new rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    obj.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    obj.ReportName = "rptCustDueListL.rpt";
                }
                string Header1 =
  "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                item.Add(new AmisysItem("Header", 0, Header1, 0));

                item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string strHeader = "CUSTOMER DUE LIST";
                item.Add(new AmisysItem("HeaderName", 0, strHeader, 0));
                obj.ParameterList = item;
                obj.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sales register through the staging path: checks for a selection first, then clears and
        /// refills the staging data with the selected ids and prints SalesRegister.rpt directly or
        /// as a preview.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                string ReportName = "";
                List<long> strItem = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strIds1 = "";
                int intSelRecs1 = 0;
                // Uses the shared helper, so every ticked, visible row counts, light-yellow ones
                // included.
                strIds1 = Get_Selected_Invoices(ref intSelRecs1);
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Unlike btnInvoiceList1_Click, the staging data is cleared only after a selection
                // is confirmed.
                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Invoice objInvoice = new Invoice();
                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                no_of_record = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);


                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "SalesRegister.rpt";
                ReportName = "SalesRegister.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] aStrItem = new string[10];
                aStrItem[0] = Program.oGlobal.MacId.ToString();
                if (!(chkPrintPreview.Checked))
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, aStrItem);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                int Count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the other combo handlers below, this reloads only once Activated has finished its
        /// first load and set FilterFlag to 'T'.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Agent due list over the period: passes agent id 0 and an empty agent list with the
        /// period dates to Insert_DueData_In_RptInvoiceNew, then always previews AgentDueList.rpt
        /// with the machine id. Ticks are not used.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strAgentIds = "";
                long Agentid = 0;

                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The staging data is rebuilt from the period alone, so the customer, city and
                // number filters on screen do not affect this report.
                no_of_record = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Agentid, strAgentIds, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "AgentDueList.rpt";

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads on every change of the city text, including when txtCity_KeyDown writes the
        /// chosen city.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens the city list dialog instead of typing. The list
        /// is filled from keyword list 2, the chosen item's text replaces the box, which reloads
        /// the grid through txtCity_TextChanged, and TAB then moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList obj = new frmList();
                obj.strKeyCode = "City";
                obj.Text = "City";
                obj.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z; e.KeyCode.ToString() gives the
                // letter, for example 'K', as the dialog's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();

                // List 2 matches the intKeyNo 2 set on the dialog.
                lstItem = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < lstItem.Count; i++)
                {
                    MyItems.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = MyItems;

                obj.X_Axis = gbWork.Location.X + 710;
                obj.Y_Axis = gbWork.Location.Y - 30;
                obj.W_Width = 300;
                obj.H_Height = 350;
                obj.ShowDialog();
                AmisysItem oDimension1Item = obj.SelItem;
                txtCity.Text = oDimension1Item.Text;

                // Moving focus away means the next key is not taken as another request for the
                // list.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                int intSelRecs1 = 0;
                int k = 0;

                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                        strIds = strIds + ID.ToString() + ",";
                        intSelRecs1 = intSelRecs1 + 1;
                    }
                }

                if (intSelRecs1 > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                List<Account> lstacc = new List<Account>();

                List<Invoice> objinvoice = new List<Invoice>();



                if (strIds != "")
                {
                    // Customer data comes back in lstacc in step with the invoices in objinvoice,
                    // so lstacc[k] is read for invoice k.
                    objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstacc, strIds);

                    for (k = 0; k < objinvoice.Count; k++)
                    {
                        string SMSDesc = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string item;
                        item = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSDesc);

                        // The line starts with the account's first mobile number and a comma.
                        string SendSMS = lstacc[k].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool check = true;
                        // Traced with the default template: 'Your bill no ' before the first '@'
                        // is appended; '@Invno' ends at the next space and is replaced by the
                        // invoice number plus a space; the rest starts with ' dated ' and is
                        // handled the same way, until only '@Cmpname' is left, which has no space
                        // after it and is replaced by the company name, leaving no '@' and ending
                        // the loop.
                        for (int i = 0; check; i++)
                        {
                            string desc = "";
                            // Everything before the next '@' is literal text and is copied as is.
                            int id = item.IndexOf("@");
                            desc = item.Substring(0, id);
                            SendSMS = SendSMS + desc;
                            item = item.Substring(id);
                            // A space ends the token; without one the rest of the text is the last
                            // token.
                            int idx = item.IndexOf(" ");
                            if (idx > 0)
                            {
                                desc = item.Substring(0, idx);
                                if (desc == "@Invno")
                                {

                                    SendSMS = SendSMS + objinvoice[k].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    item = item.Substring(idx);

                                }
                                else if (desc == "@Invdate")
                                {
                                    SendSMS = SendSMS + objinvoice[k].Date__IM_Date.ToShortDateString() + " ";

                                    item = item.Substring(idx);

                                }
                                else if (desc == "@invamt")
                                {
                                    SendSMS = SendSMS + objinvoice[k].BillAmt__IM_BillAmt.ToString() + " ";

                                    item = item.Substring(idx);

                                }
                                // @Cmpname is recognised only when it is all that remains, so it
                                // has to be the template's last token.
                                if (item == "@Cmpname")
                                {
                                    item = "";
                                    SendSMS = SendSMS + Program.CmpName.ToString();

                                }
                            }
                            else
                            {
                                if (item == "@Cmpname")
                                {
                                    item = "";
                                    SendSMS = SendSMS + Program.CmpName.ToString();

                                }
                            }


                            check = item.Contains("@");
                        }

                        //Write To File 
                        string strStartupPath = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox folder is created only together with a new SMS folder, and
                        // this file goes to SMS itself, not to Outbox.
                        if (!Directory.Exists(strStartupPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(strStartupPath + "\\SMS");
                            if (!Directory.Exists(strStartupPath + "\\SMS" + "\\Outbox"))
                            {
                                Directory.CreateDirectory(strStartupPath + "\\SMS" + "\\Outbox");
                            }
                        }

                        // Timestamp in yyyyMMdd_HHmmss form, built from separate reads of
                        // DateTime.Now.
                        string strstartime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        string strFilePath = "";


                        // Example name: CODE_yyyyMMdd_HHmmss_InvNo.csv inside the SMS folder, one
                        // file per invoice.
                        strFilePath = strStartupPath + "SMS\\" + Program.CmpCode.ToString() + "_" + strstartime + "_" + objinvoice[k].InvNo__IM_InvNo.ToString() + ".csv";

                        System.IO.FileStream aFile;

                        // FileMode.Create replaces an existing file with the same name.
                        aFile = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);

                        System.IO.StreamWriter sw = new StreamWriter(aFile);



                        sw.WriteLine(SendSMS);

                        sw.Close();
                    }

                    MessageBox.Show("Success......"); 
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the With Address box in step with the print choice: cleared for Challan, Transport
        /// and Packing Slip, checked for everything else. A user's own setting is replaced whenever
        /// the item changes, including when btnPrintNew_Click resets the list to Invoice after
        /// printing.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPrintList.Text == "Challan")
            {
                ChkWithAddress.Checked = false;
            }
            else if (cmbPrintList.Text == "Transport")
            {
                ChkWithAddress.Checked = false;
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                ChkWithAddress.Checked = false;
            }
            else if (cmbPrintList.Text == "Transport")
            {
                ChkWithAddress.Checked = false;
            }
            else 
            {
                ChkWithAddress.Checked = true;
            }
        }

        /// <summary>
        /// Lets through only digits and backspace (character 8).
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends one template to the contacts of each ticked invoice, and its return value tells
        /// the caller whether to stop: true after the 'select any record' message, after an invoice
        /// with no number, or after an error; false when every invoice was handled. strFlag 'A'
        /// reads agent contacts, any other value customer contacts, and 'S' sends to the program's
        /// own number instead of the contact mobiles.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool check = false;
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                int intSelRecs1 = 0;
                int k = 0;

                // Every ticked row is used, without the visibility or last-row checks of other
                // selection loops.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                        strIds = strIds + ID.ToString() + ",";
                        intSelRecs1 = intSelRecs1 + 1;
                    }
                }
                if (intSelRecs1 > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<Account> lstacc = new List<Account>();

                List<Invoice> objinvoice = new List<Invoice>();



                if (strIds != "")
                {
                    // Both calls fill lstacc in step with the returned invoices, which the loop
                    // below reads by the same index k.
                    if (strFlag == "A")
                    {
                        objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstacc, strIds);
                    }
                    else
                    {
                        objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstacc, strIds);
                    }

                    for (k = 0; k < objinvoice.Count; k++)
                    {
                        // Starts from the self number for "S" and empty for "C" and "A". The
                        // contact mobiles are then appended, and this concatenation is only used
                        // to test whether any number exists.
                        string CustomerN = strFlag == "S" ? Program.oGlobal.SelfMobileNo : "";
                        if (strFlag != "S")
                        {
                            if (lstacc[k].AccDetails.CtMob1__AD_CtMob1 != null && lstacc[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }

                            if (lstacc[k].AccDetails.CtMob2__AD_CtMob2 != null && lstacc[k].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                CustomerN = CustomerN + lstacc[k].AccDetails.CtMob2__AD_CtMob2.ToString();
                            }
                            if (lstacc[k].AccDetails.CtMob3__AD_CtMob3 != null && lstacc[k].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                CustomerN = CustomerN + lstacc[k].AccDetails.CtMob3__AD_CtMob3.ToString();
                            }
                            if (lstacc[k].AccDetails.CtMob4__AD_CtMob4 != null && lstacc[k].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                CustomerN = CustomerN + lstacc[k].AccDetails.CtMob4__AD_CtMob4.ToString();
                            }
                            if (lstacc[k].AccDetails.CtMob5__AD_CtMob5 != null && lstacc[k].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                CustomerN = CustomerN + lstacc[k].AccDetails.CtMob5__AD_CtMob5.ToString();
                            }
                        }

                        // One invoice with no number stops the whole run, skipping the invoices
                        // after it and any later templates in btnSMSSeviceNew_Click.
                        if (CustomerN == "")
                        {
                            MessageBox.Show("Enter Number First");
                            check = true;
                            return true;

                        }
                        // The invoice fields are copied into SmsVariable, which Send_Message hands
                        // to Create_Message_Invoice to fill the template.
                        Weldano.SmsVariable Variabile = new Weldano.SmsVariable();
                        Variabile.Prefix = objinvoice[k].Prefix__IM_Prefix;
                        Variabile.InvNo = objinvoice[k].InvNo__IM_InvNo;
                        Variabile.InvoiceNo = objinvoice[k].InvoiceNumber__IM_InvoiceNo;
                        Variabile.InvDate = objinvoice[k].Date__IM_Date;
                        Variabile.LrNo = objinvoice[k].LRNo__IM_LRNo;
                        Variabile.LrDate = objinvoice[k].LRDate__IM_LRDate;
                        Variabile.Amount = objinvoice[k].BillAmt__IM_BillAmt;
                        Variabile.TransportName = objinvoice[k].TransportName__IM_Transport;
                        Variabile.CustName = objinvoice[k].CustName;
                        Variabile.AgentName = objinvoice[k].AgentName;
                        // Each non-empty contact mobile 1 to 5 gets its own send, so an account
                        // with three numbers receives three messages for the same invoice.
                        if (strFlag != "S")
                        {
                            if (lstacc[k].AccDetails.CtMob1__AD_CtMob1 != null && lstacc[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                            }

                            if (lstacc[k].AccDetails.CtMob2__AD_CtMob2 != null && lstacc[k].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                            }
                            if (lstacc[k].AccDetails.CtMob3__AD_CtMob3 != null && lstacc[k].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                            }
                            if (lstacc[k].AccDetails.CtMob4__AD_CtMob4 != null && lstacc[k].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                            }
                            if (lstacc[k].AccDetails.CtMob5__AD_CtMob5 != null && lstacc[k].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                CustomerN = lstacc[k].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                            }
                        }
                        else Send_Message(SMSDesc, CustomerN, objinvoice[k].InvNo__IM_InvNo.ToString(), Variabile);
                    }
                }

                return check;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message from the template, company name and invoice fields, sends it through
        /// the gateway with the stored user id and password, and, only when the gateway answers
        /// 'OK', records '&lt;number&gt;,&lt;text&gt;' in SMS\Outbox as
        /// CmpCode_yyyyMMdd_HHmmss_InvNo.csv. With no handler here, errors reach sendSMS's catch,
        /// which returns true and stops the run.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string model = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string status = "";
            status = Weldano.sms.SendSMS_GateWay_New(Number, model, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Any answer other than 'OK' leaves no file, and the caller is not told.
            if (status == "OK")
            {
                //Write To File 
                string strStartupPath = AppDomain.CurrentDomain.BaseDirectory;

                if (!Directory.Exists(strStartupPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strStartupPath + "\\SMS");
                }
                if (!Directory.Exists(strStartupPath + "\\SMS" + "\\Outbox"))
                {
                    Directory.CreateDirectory(strStartupPath + "\\SMS" + "\\Outbox");
                }
                string strstartime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                string strFullPath = strStartupPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strstartime + "_" + InvNo + ".csv";

                System.IO.FileStream aFile;

                aFile = new FileStream(strFullPath, FileMode.Create, FileAccess.Write);

                System.IO.StreamWriter sw = new StreamWriter(aFile);

                // The number goes in front only in the file line, after the send.
                model = Number + "," + model;
                sw.WriteLine(model);

                sw.Close();
            }
        }

        /// <summary>
        /// Lets frmsms choose templates, then runs sendSMS once per customer template ('C'), then
        /// per agent template ('A'), then per self template ('S'), each time over the currently
        /// ticked rows. Any call returning true ends the whole run without the final OK.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // A current row without an R_Id value ends the method before the template dialog
                // opens.
                if (dataGridView1["R_Id", intRow].Value == null)
                {
                    return;
                }
                
                string[] Item;
                string[] ItemS;
                string[] ItemA;
                string[] SMSDescription;
                string[] SMSDescriptionSelf;
                string[] SMSAgentDescriptionAgent;
                frmsms obj = new frmsms();
                bool ChkR = false;
                // ShowDialog blocks, so the arrays below are read after frmsms closes; a null
                // array skips that group.
                obj.ShowDialog();
                Item = obj.Item;
                ItemS = obj.ItemS;
                ItemA = obj.ItemA;
                SMSDescription = obj.SMSDescription;
                SMSDescriptionSelf = obj.SMSDescriptionSelf;
                SMSAgentDescriptionAgent = obj.SMSAgentDescriptionAgent;
                
                // Item and SMSDescription are read by the same index, so each description belongs
                // to the Item at that position; the agent and self groups pair the same way.
                if (Item != null)
                {
                    if (Item.Length > 0)
                    {
                        for (int ia = 0; ia < Item.Length; ia++)
                        {
                            ChkR = sendSMS(SMSDescription[ia], "C");
                            if (ChkR == true)
                            {
                                return;
                            }
                        }
                    }

                }
                if (ItemA != null)
                {
                    if (ItemA.Length > 0)
                    {
                        for (int ia = 0; ia < ItemA.Length; ia++)
                        {
                            ChkR = sendSMS(SMSAgentDescriptionAgent[ia], "A");
                            if (ChkR == true)
                            {
                                return;
                            }
                        }
                    }

                }
                if (ItemS != null)
                {
                    if (ItemS.Length > 0)
                    {
                        for (int ia = 0; ia < ItemS.Length; ia++)
                        {
                            ChkR = sendSMS(SMSDescriptionSelf[ia], "S");
                            if (ChkR == true)
                            {
                                return;
                            }
                        }
                    }

                }

                // Reached only when no call returned true.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one record the same way as btnEdit_Click, passes its id and current IM_RcvdChallan
        /// value to Update_challan_RcvdFlag, and reloads only that record through Update_FillGV.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Sets GvId and intRow from the single ticked row.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["R_Id", intRow].Value.ToString());
                    }
                }
                // The grid's current value goes to the data layer unchanged.
                string RcvdF = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdF);
                MessageBox.Show("Record Update Successfully");
                // Reloading only this record shows the new received value without fetching the
                // whole list again.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and backspace at all times, and a dash only while the text has none,
        /// so typed input stays a single number or one range 'a-b'. Example: after '12-' a second
        /// '-' is refused.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Updates the agent commission percentage of the selected invoices: needs a value in the
        /// percentage box and at least one ticked, visible row, asks for confirmation, saves
        /// through Update_AgentComm, then writes the same percentage into the IM_AgentCommPer cells
        /// of those rows instead of reloading.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Only an empty box is refused; the '0' left after a previous update passes this
                // check.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strIds = "";
                int intSelRecs1 = 0;
                strIds = Get_Selected_Invoices(ref intSelRecs1);
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        #region Update_AgentComm
                        double AgentCommPer = 0;
                        AgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strIds, AgentCommPer);

                        MessageBox.Show("Update Record Saved Successfully .");
                        // Stops before the last row, so the total row never gets a percentage.
                        for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resets the box to '0' after a successful update.
                        txtAgnetCommPer.Text = "0";
                        #endregion

                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (character 8) and the dot.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts commission generation for one agent: the agent filter must be set, at least one
        /// row ticked, and every ticked row must pass Get_Selected_PaidInvoices as paid. On Yes it
        /// sets UpdateAFlag to 'F', so the next Activated only reloads the list, and opens
        /// frmAgentcommNew with the id list and agent id.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The agent chosen in the filter is the agent the commission is generated for, so
                // the listed rows already belong to that agent.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string strIds = "";
                int intSelRecs1 = 0;
                bool Result = false;
                strIds = Get_Selected_PaidInvoices(ref intSelRecs1, ref Result);
                int length = strIds.Length;

                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // One unpaid or yellow-green row among the ticks refuses the whole selection.
                if (Result)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        #region frmAgentcomm
                        // Without this, returning from the commission form would rerun the full
                        // setup and reset the period and combos.
                        UpdateAFlag = "F";
                        frmAgentcommNew frmAcc = new frmAgentcommNew();
                        frmAcc.DirectFlag = "T";
                        frmAcc.strChallanId = strIds;
                        frmAcc.AgentId = alstagent.SelId;
                        // Shown as an MDI child without blocking, so this method returns at once;
                        // the list is reloaded when this form becomes active again.
                        frmAcc.MdiParent = MdiParent;
                        frmAcc.Show();
                        #endregion
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses the whole print when any ticked, visible row is a reference row (column 5
        /// 'reference'), then clears the staging data, stages the selected ids with
        /// Insert_Data_In_RptInvoice_Details and prints InvoiceListDetail.rpt directly or as a
        /// preview with the machine id.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds = "";
                List<long> strItem = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strIds1 = "";
                int intSelRecs1 = 0;
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // One reference row among the ticks is enough to stop, even if invoice
                            // rows are also ticked.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                strIds1 = Get_Selected_Invoices(ref intSelRecs1);

                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The staging data is cleared only after the checks pass.
                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                no_of_record = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds1);

                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "InvoiceListDetail.rpt";
                string ReportName = "InvoiceListDetail.rpt";

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] aStrItem = new string[10];
                aStrItem[0] = Program.oGlobal.MacId.ToString();
                // Preview clear sends the report to the printer without opening a viewer.
                if (!(chkPrintPreview.Checked))
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, aStrItem);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                int Count1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same reference-row guard as Print_InvoiceListdetail, here over every row except the
        /// last; the ids then go straight into rptInvoiceDetailsList.rpt as strIds1 with the
        /// address flag, sort order, current year and period heading, without staging data.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds1 = "";
                int Count = dataGridView1.Rows.Count - 1;
                // Count - 1 keeps the totals row out of the guard.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int intSelRecs1 = 0;
                long[] Ids = new long[Count];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds1 = strIds1 + ID.ToString() + ",";
                            Ids[intSelRecs1] = ID;
                            intSelRecs1 = intSelRecs1 + 1;
                        }
                    }
                }
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }
                rptViewer obj = new rptViewer();
                obj.ReportName = "rptInvoiceDetailsList.rpt";

                string Header1 =
  "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                item.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, Header1, 0));
                obj.ParameterList = item;

                obj.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty it shows the hint text again and rebinds a plain view
        /// of dt, which drops the search result, then redraws the total row. txtSerch_TextChanged
        /// ignores the hint text, so writing it does not start a search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    // A new DataView has no row filter, so every row of dt comes back.
                    DataView dv = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Passes the grid, the box and dt to Serch_New on every change except to the hint text.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Switches the whole grid between read-only and editable as the current cell moves: only
        /// the tick column (0) outside the last row is editable, so users can tick records but not
        /// change data or tick the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgcell = dataGridView1.CurrentCell;
                int Count = dataGridView1.Rows.Count;
                int CI = dgcell.ColumnIndex;
                int RI = dgcell.RowIndex;
                // Example with 10 grid rows: cell (0, 3) makes the grid editable; cell (0, 9), the
                // last row, or cell (2, 3) make it read-only again.
                if (!(CI == 0 && RI != (Count - 1)))
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Staging path for the agent outstanding report: clears the staging data, collects ticked,
        /// visible, non-light-yellow ids over all rows, fills the staging data with
        /// Insert_AgentOutsatnding_In_RptInvoiceNew and previews AgentWiseOutstanding.rpt with the
        /// machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds1 = "";
                int intSelRecs = 0;
                int Count = dataGridView1.Rows.Count;
                // The staging data is cleared before the selection is checked, so an empty
                // selection still clears it.
                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds1 = "";
                strIds1 = "";
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // Light-yellow rows are left out silently rather than stopping the print.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                    no_of_record = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds1,"");
                }
                else
                {
                    strIds1 = "";
                }
                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "AgentWiseOutstanding.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString(); 

                obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter path for the agent due list: ticked, visible, non-light-yellow ids go straight
        /// to rptAgentWiseDueList.rpt with the address flag, and ticks are cleared afterwards.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int Count = dataGridView1.Rows.Count - 1;
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int intSelRecs1 = 0;
                long[] Ids = new long[Count];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                Ids[intSelRecs1] = ID;
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs1 = intSelRecs1 + 1;
                            }
                        }
                    }
                }
                if (!(intSelRecs1 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }

                rptViewer obj = new rptViewer();
                obj.ReportName = "rptAgentWiseDueList.rpt";
                string Header1 =
  "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                obj.ParameterList = item;
                obj.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Staging path for agent summaries over all rows except the last: 'AgentWise CustList'
        /// stages with mode 'C' and prints AgentCustSummary.rpt; any other item stages with an
        /// empty mode and prints AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string RName = cmbPrintList.Text.ToString();
                string strIds1 = "";
                int intSelRecs = 0;
                int Count = dataGridView1.Rows.Count;

                int no_of_record = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds1 = "";
                // Count is reduced here, so the last row is never taken.
                Count = dataGridView1.Rows.Count - 1;

                strIds1 = "";

                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
                if (!(intSelRecs> 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                    // The mode passed to the staging call and the report chosen below depend on
                    // the same print text and must stay matched.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        no_of_record = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, "C");
                    }
                    else 
                    {
                        no_of_record = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, "");
                    }
                }
                else
                {
                    strIds1 = "";
                }
                rptViewerCustomer obj = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    obj.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    obj.ReportName = "AgentSummary.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter path for agent summaries: ticked, visible, non-light-yellow ids over all rows
        /// go to the report as strIds1 with the address flag; ticks are cleared afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string RName = cmbPrintList.Text.ToString();
                int Count = dataGridView1.Rows.Count - 1;
                DateTime dtF = amPeriod.FromDate;
                DateTime dtT = amPeriod.ToDate;
                int intSelRecs = 0;
                long[] Ids = new long[Count];
                string strIds1 = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                                Ids[intSelRecs] = ID;
                                strIds1 = strIds1 + ID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string Header = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                rptViewer obj = new rptViewer();
                // 'Agent Summary' opens AgentSummary1.rpt; every other item, 'AgentWise CustList'
                // included, opens AgentCustSummary1.rpt.
                if (RName == "Agent Summary")
                {
                    obj.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    obj.ReportName = "AgentCustSummary1.rpt";
                }
                string Header1 =
   "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;

                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds1, 0));

                obj.ParameterList = item;

                obj.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Whichever way the box changes, the period control is put in month mode with month
        /// '-------All-------' and the list is reloaded; the box starts hidden and checked.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row with its id, number, date, customer
        /// name and bill amount, and TableName invoice_transaction.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frm = new frmTranaction();


                DataGridViewRow cRow = new DataGridViewRow();
                cRow = dataGridView1.CurrentRow;
                int sRow = cRow.Index;
                // The last row holds the total, not a record, so it opens nothing.
                if ((dataGridView1.Rows.Count - 1) == sRow)
                {
                    return;
                }

                long ID = Convert.ToInt64(dataGridView1["R_Id", sRow].Value.ToString());

                frm.Id = ID;
                frm.InvoiceNum = dataGridView1["IM_InvoiceNo", sRow].Value.ToString();
                // IM_Date is turned into text and parsed back with the current culture.
                frm.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", sRow].Value.ToString());
                frm.AccName = dataGridView1["CustName", sRow].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", sRow].Value.ToString();
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing an agent reloads the list; the chosen agent is also what btnGenerateComm_Click
        /// requires.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same popup placement and size as the customer picker, showing the agent group's
        /// accounts.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints full invoices for the ticked rows above the last row; visibility is not checked.
        /// frmInvoiceMultiTypeNew, shown modally, returns the chosen types, a second id list and
        /// one or two report names, and with no type chosen nothing prints. Errors go to
        /// btnPrintNew_Click's catch.
        /// </summary>
        public void Print_Invoice1()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            string strIds = "";
            string strIds1 = "";
            List<long> strItem = new List<long>();
            // Count - 1 keeps the totals row out of the selection.
            for (int i = 0; i < Count; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                    strIds = strIds + ID.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);

            string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            // Its item, Ids and ReportNameInvoice are read after it closes and kept in this form's
            // fields.
            frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
            obj.SectionName = "DBSalesInvoiceList";
            obj.InvoiceFlag = "OLD";
            obj.ShowDialog();
            itemType = obj.item;
            strIds1 = obj.Ids;
            ReportNameInvoice = obj.ReportNameInvoice;
            // Needs the dialog to return an array; an empty one ends the print.
            if (itemType.Length == 0)
            {
                return;
            }

            int n = itemType.Length;


            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            rptViewer oReport = new rptViewer();
            oReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
            // Example: names ['A'] give one report A; ['A','A'] also give one; ['A','B'] give
            // report A and then report B, both with the same parameters.
            if (ReportNameInvoice.Length > 1)
            {
                ReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (ReportName1 == oReport.ReportName)
            {
                oReport.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked))
                {
                    oReport.DirectPrint = "T";
                }
                // DMFactor comes from MaxCounter1 in the DBSalesInvoiceList section, 20 when the
                // key is missing.
                string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oReport.ParameterList = item;
                oReport.Show();
            }
            else
            {
                oReport.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked))
                {
                    oReport.DirectPrint = "T";
                }
                string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                var item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oReport.ParameterList = item;
                oReport.Show();


                oReport = new rptViewer();
                oReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                oReport.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked))
                {
                    oReport.DirectPrint = "T";
                }
                MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oReport.ParameterList = item;
                oReport.Show();
            }

        }
        /// <summary>
        /// Packing slip print for ticked, visible rows above the last row. The report is the double
        /// or triplicate variant when the list shows those texts, otherwise rptPackingSlip.Rpt;
        /// DMFactor comes from the ChallanList section.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> strItem = new List<long>();
            string strIds = "";
            for (int i = 0; i < Count; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked row that is a reference row, or whose column 5 is null, cancels
                        // the whole print. Example: ticks on an invoice row and a reference row
                        // stop with the message and nothing prints, although the invoice row alone
                        // would print.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return ;
                        }

                    }
                    
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            string Headertext = "P A C K I N G   S L I P";
            rptViewer oReport = new rptViewer();
            // 'Packing Slip-Double' and 'Packing Slip-Triplicate' pick their own report files.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                oReport.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                oReport.ReportName = "rptPackingSlipTriplicate.Rpt";
            }
            else 
            {
                oReport.ReportName = "rptPackingSlip.Rpt";
            }
            oReport.ReportPath = Program.oGlobal.RptPath;
            if (!(chkPrintPreview.Checked))
            {
                oReport.DirectPrint = "T";
            }
            // MaxCounter1 in the ChallanList section, 20 when the key is missing.
            string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            var item = new List<AmisysItem>();
            item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
            item.Add(new AmisysItem("Header", 0, Headertext, 0));
            item.Add(new AmisysItem("strIds1", 0, strIds, 0));
            oReport.ParameterList = item;
            oReport.Show();

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Routes the print by the list text: Invoice to Print_Invoice1, Invoice Trasport to
        /// Print_HasteInvoice, Challan, Challan-Double, Packing Slip and Transport to
        /// Print_DelivaryChallan_Double, InvoiceDetail to Print_InvoiceListdetailNew, and
        /// everything else to Print_InvoiceListNew. Its catch also covers the print methods that
        /// have no handler of their own.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string Stype = cmbPrintList.Text;
                if (Stype == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (Stype == "Challan" || Stype == "Challan-Double" || Stype == "Packing Slip" || Stype == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
                }
                // Resetting to the first item also resets the With Address box through
                // cmbPrintList_SelectedIndexChanged; it is skipped when a print method throws,
                // since the catch takes over.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shared print for Challan, Challan-Double, Packing Slip and Transport: the report
        /// defaults to rptDeliveryChallanReport.Rpt with a delivery challan heading; Challan-Double
        /// uses DeliveryChallanReportDouble.Rpt, Packing Slip keeps the default report with a
        /// packing slip heading, and Transport uses rptTransportCopy.Rpt. The Cust.Add, Insurance
        /// and Self boxes are passed as 'T' or 'F', and the same reference-row rule as
        /// Print_DelivaryChallan applies.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> strItem = new List<long>();
            string strIds = "";
            for (int i = 0; i < Count; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }

                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }
            string Cutsadd = "F";
            string Selfadd = "F";
            string Insuraceadd = "F";
            if (chkcustAdd.Checked == true)
            {
                Cutsadd = "T";
            }
            if (chkInsurance.Checked == true)
            {
                Insuraceadd = "T";
            }
            if (chkSelf.Checked == true)
            {
                Selfadd = "T";
            }
            string Headertext = "D E L I V E R Y  C H A L L A N";
            rptViewer oReport = new rptViewer();
            oReport.ReportName = "rptDeliveryChallanReport.Rpt";
            // Challan and Transport keep the default report and delivery challan heading; only the
            // report name is changed for Transport further down.
            if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Transport")
            {
                Headertext = "D E L I V E R Y  C H A L L A N";

            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                oReport.ReportName = "DeliveryChallanReportDouble.Rpt";
                Headertext = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                Headertext = "P A C K I N G   S L I P";
            }
            oReport.ReportPath = Program.oGlobal.RptPath;
            // Set after the heading is chosen, so Transport prints rptTransportCopy.Rpt with the
            // delivery challan heading.
            if (cmbPrintList.Text == "Transport")
            {
                oReport.ReportName = "rptTransportCopy.Rpt";
            }
            if (!(chkPrintPreview.Checked))
            {
                oReport.DirectPrint = "T";
            }
            string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            var item = new List<AmisysItem>();
            item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
            item.Add(new AmisysItem("Header", 0, Headertext, 0));
            item.Add(new AmisysItem("strIds1", 0, strIds, 0));
            item.Add(new AmisysItem("CustAdd", 0, Cutsadd, 0));
            item.Add(new AmisysItem("Insurance", 0, Insuraceadd, 0));
            item.Add(new AmisysItem("Self", 0, Selfadd, 0));
            
            oReport.ParameterList = item;
            oReport.Show();

        }
        /// <summary>
        /// Invoice challan print with the same reference-row rule; unlike the other challan prints
        /// it reads MaxCounter, not MaxCounter1, and passes the list text itself as the Header
        /// parameter.
        /// </summary>
        public void Print_Challan()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> strItem = new List<long>();
            string strIds = "";
            for (int i = 0; i < Count; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds = strIds + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }

            rptViewer oReport = new rptViewer();
            oReport.ReportName = "rptInvoiceChallan.Rpt";

            oReport.ReportPath = Program.oGlobal.RptPath;
            if (!(chkPrintPreview.Checked))
            {
                oReport.DirectPrint = "T";
            }
            // MaxCounter in the ChallanList section, 20 when missing.
            string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            var item = new List<AmisysItem>();
            item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
            item.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            item.Add(new AmisysItem("strIds1", 0, strIds, 0));
            oReport.ParameterList = item;
            oReport.Show();
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids and puts a new
        /// instance in Program.frmZOpeningReferenceList, since a form closed this way is disposed
        /// and cannot be shown again.
        /// </summary>
        private void frmInvoiceOpeningReference_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOpeningReferenceList = new frmInvoiceOpeningReference();
        }
        /// <summary>
        /// Counts ticked rows above the last row, storing the R_Id in intID and the row index in
        /// intRow for each tick, and returns as soon as a second tick is found. intSelRecs
        /// therefore ends as 0, 1 or 2; with two ticks intID and intRow point at the second, and
        /// with none intID keeps its previous value. Hidden rows count too.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;

                intSelRecs = 0;

                for (int i = 0; i < Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Two ticks are enough to know the selection is not a single record.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints rptInvoiceHDReport.rpt for every ticked row above the last, without visibility or
        /// reference-row checks; strIds2 is always '1'.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            long[] Ids = new long[Count];
            List<long> strItem = new List<long>();
            string strIds = "";
            string strIds1 = "";
            for (int i = 0; i < Count; i++)
            {
                long ID = 0;
                // Visibility is not checked here, so rows hidden by the search still print when
                // ticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    ID = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                    Ids[intSelRecs] = ID;
                    strIds = strIds + ID.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (!(intSelRecs > 0))
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);
            int x = 1;
            long[] arrInvTypes = new long[x];
            arrInvTypes[0] = 1;
            strIds1 = "1";

            string Header = "N";
            if (ChkWithAddress.Checked == true)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }

            rptViewer oReport = new rptViewer();
            oReport.ReportName = "rptInvoiceHDReport.rpt";

            oReport.ReportPath = Program.oGlobal.RptPath;
            if (!(chkPrintPreview.Checked))
            {
                oReport.DirectPrint = "T";
            }
            string MaxRECORD = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
            var item = new List<AmisysItem>();
            item.Add(new AmisysItem("HeaderVisible", 0, Header, 0));

            item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            item.Add(new AmisysItem("DMFactor", 0, MaxRECORD, 0));
            item.Add(new AmisysItem("strIds1", 0, strIds, 0));
            item.Add(new AmisysItem("strIds2", 0, strIds1, 0));
            oReport.ParameterList = item;
            oReport.Show();
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear mark of the current record. A light-yellow fourth cell refuses
        /// it; Flag 'C' with IM_RMClear 'F' is reported as already clear; IM_RMClear 'T' offers to
        /// unclear (ManualClear_Bill with 'F'); any other state offers to clear (with 'T'). The
        /// record is then reloaded with Update_FillGV.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    return;
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["R_Id", intRow].Value.ToString());
                }
                // This check looks at column 3, not column 1 as the edit and delete checks do.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string strMainValues = "F";
                // A missing or empty IM_RMClear or Flag counts as 'F'. Example: Flag 'P' with
                // IM_RMClear empty is offered Clear; Flag 'C' with IM_RMClear 'T' is offered
                // Unclear.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strMainValues = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strMainValues1 = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strMainValues1 = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag 'C' without the manual mark ends here with the already-clear message.
                if (strMainValues1 == "C" && strMainValues == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (strMainValues == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // Runs after Yes and No alike, so the record is fetched again even when nothing
                // changed.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one record: reads GvId with the current filter and, if a row comes back,
        /// removes the old row from dt and imports the new one, then sorts dt by IM_date and
        /// IM_InvoiceNo into a new table, rebinds and redraws the totals. With no handler here, a
        /// GvId missing from dt makes DR[0] throw to the caller's catch.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable tmpDataTable = new DataTable();

            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref tmpDataTable, ObjInvoiceFilter, GvId);

            DataRow[] DR;
            int x;
            // When no row comes back, the old row stays in dt as it was.
            if (tmpDataTable.Rows.Count > 0)
            {
                DR = dt.Select("R_Id='" + GvId + "'");
                x = dt.Rows.IndexOf(DR[0]);
                dt.Rows.RemoveAt(x);
                // ImportRow appends at the end of dt; the sort below puts the record back in date
                // and number order.
                dt.ImportRow(tmpDataTable.Rows[0]);
            }

            DataView dv = new DataView(dt);
            // The sorted copy replaces dt, so whatever order FillGV gave the list becomes date
            // then invoice number after a single-record refresh.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A header click re-sorts the rows, so the total and last-row colours are applied again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
    }
}
