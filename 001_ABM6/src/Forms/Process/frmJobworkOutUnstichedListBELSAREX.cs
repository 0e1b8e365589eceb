/*
 * Windows Forms list screen for unstitched job-work out records. On its first activation it fills
 * the user, print-mode and account combos, sets the date range from company INI settings, and
 * loads matching records through JobworkDL into a grid whose column 0 holds row check marks and
 * whose last row receives the totals. The filter controls, Enter on the form and several change
 * handlers rebuild one shared InvoiceFilter and reload the grid through Fill_InvoiceGridView,
 * FillGridView and Calculate_BillTotal. Toolbar buttons and a shared context menu either act on
 * the current row, opening other forms or calling the data layer, or print the checked rows. GvId
 * and intRow carry the record just acted on to the next Activated event, which then refreshes the
 * grid instead of repeating setup, and FilterFlag keeps the change handlers from reloading while
 * that setup runs.
 */
namespace ABM_6.Forms.Process
{
    using Weldano;
    using ObbeNix;
    using AmisysPeriodL;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Invoice;
    using ABM6_Invoice.DataLayer;
    using ABM6_Invoice.Defination;
    using ABM_6.Forms.InvoiceP;
    using ABM_6.Reports.Master;
    using ABM_6.Properties;
    using ABM6_Account;
    using ABM6_Account.DataLayer;

    public class frmJobworkOutUnstichedListBELSAREX : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Panel pnlButtons;
        private CheckBox chkPrintPreview;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbContainer;
        private CheckBox chkSelectAll;
        private DataGridView dataGridView1;
        private Panel pnlSubHeader;
        private Panel pnlFilter;
        private Button btnView;
        private TextBox txtINvNO;
        /// <summary>
        /// Period picker whose FromDate, ToDate, MonthName and MonthId are copied into the filter
        /// on every reload; Activated sets its starting range from the INI settings.
        /// </summary>
        private AmisysPeriodL amPeriod;
        private Button btnPrint;
        private Label label21;
        private Label label10;
        private Button btnFilter;
        private Button btnprintlist;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private TextBox txtOtherRefNo;
        private Label label2;
        private ComboBox CmbUser;
        private GroupBox gbWork;
        /// <summary>
        /// Worker picker; its SelId becomes the filter's CustId, so a SelId of 0, as set in the
        /// designer, is what the filter receives when no worker has been picked.
        /// </summary>
        private ObbeNixGrid alstFilter;
        private ComboBox cmbPrintList;
        private Label label12;
        /// <summary>
        /// Account selector filled by fill_comboSales. The selected item's Value becomes SalesId
        /// and its Text2 becomes InvType, and both are read again by deletion, printing and the
        /// direct purchase handler. With no items, SelectedItem is null and those reads throw.
        /// </summary>
        private ComboBox cmbsales1;
        private Label label4;
        private Button button2;
        private CheckBox chkshowLastyer;
        private Label label3;
        private Button btnCosting;
        private Button btnJobIn;
        private Button btnAddNewProcess;
        private Button btnAddProcess;
        private Button btnPhotoExpense;
        private CheckBox chkMainProcess;
        private Button btnisMain;
        public long InvoiceId;
        /// <summary>
        /// Id (grid column 2, or column 5 in btnCosting) of the record a handler last acted on. A
        /// value above 0 tells the next Activated event to refresh the grid and reset this field to
        /// 0 instead of running first-time setup.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Index of the grid row a handler last acted on; Activated needs it to be 0 or more,
        /// together with GvId above 0, before it takes the refresh path.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Comma-separated ids of the checked rows, as built by Get_Selected_Invoices for the
        /// direct purchase form.
        /// </summary>
        private string strInvoicesList = "";
        private string LogMessage;
        /// <summary>
        /// "F" while Activated builds the combos and grid, "T" once setup has finished. Change
        /// handlers reload the grid only when it is "T", so filling combos during setup does not
        /// trigger extra loads.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// A single filter object reused for every load; Fill_InvoiceGridView overwrites each field
        /// it uses before passing it to FillGridView.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Data-layer object built when the form is constructed from Program.MyCmp2 and
        /// Program.oGlobal; every read, delete, report-table fill and flag update on this screen
        /// goes through it.
        /// </summary>
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// The From and To dates of the last load, formatted as yyyy-MM-dd in Fill_InvoiceGridView.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Check-mark column instance; AddColumns clears the grid's columns and then adds this same
        /// instance back, so it always ends up at index 0.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmJobworkOutUnstichedListBELSAREX()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built control tree and event wiring. KeyPreview is on, so the form's KeyPress
        /// handler sees keys before the focused control does. Several controls start hidden
        /// (btnPrint, btnprintlist, btnAddNewProcess, chkPrintPreview, label21, CmbUser,
        /// chkshowLastyer), yet the code still reads their values: for example, chkPrintPreview is
        /// ticked on first activation, so the print paths open a preview rather than printing
        /// directly. OptWithAddress starts checked, which decides the address option for every
        /// print path unless the user changes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobworkOutUnstichedListBELSAREX));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.button1 = new Button();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.pnlButtons = new Panel();
            this.btnisMain = new Button();
            this.chkMainProcess = new CheckBox();
            this.btnPhotoExpense = new Button();
            this.btnAddProcess = new Button();
            this.btnAddNewProcess = new Button();
            this.btnCosting = new Button();
            this.button2 = new Button();
            this.btnJobIn = new Button();
            this.cmbPrintList = new ComboBox();
            this.btnprintlist = new Button();
            this.btnPrint = new Button();
            this.btnView = new Button();
            this.optWithoutAdd = new RadioButton();
            this.OptWithAddress = new RadioButton();
            this.btnCancel = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.chkPrintPreview = new CheckBox();
            this.label21 = new Label();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.CmbUser = new ComboBox();
            this.gbContainer = new GroupBox();
            this.gbWork = new GroupBox();
            this.chkshowLastyer = new CheckBox();
            this.chkSelectAll = new CheckBox();
            this.imgSerch = new PictureBox();
            this.dataGridView1 = new DataGridView();
            this.txtSerch = new TextBox();
            this.pnlSubHeader = new Panel();
            this.pnlFilter = new Panel();
            this.label4 = new Label();
            this.cmbsales1 = new ComboBox();
            this.txtOtherRefNo = new TextBox();
            this.label2 = new Label();
            this.btnFilter = new Button();
            this.label12 = new Label();
            this.label10 = new Label();
            this.txtINvNO = new TextBox();
            this.label3 = new Label();
            this.alstFilter = new ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer.SuspendLayout();
            this.gbWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlSubHeader.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(402, 176);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer);
            this.gbMain.Controls.Add(this.btnAddNewProcess);
            this.gbMain.Controls.Add(this.btnPrint);
            this.gbMain.Controls.Add(this.btnprintlist);
            this.gbMain.Location = new Point(5, 5);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1017, 741);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.label21);
            this.pnlFooter.Location = new Point(9, 688);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1008, 53);
            this.pnlFooter.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnisMain);
            this.pnlButtons.Controls.Add(this.chkMainProcess);
            this.pnlButtons.Controls.Add(this.btnPhotoExpense);
            this.pnlButtons.Controls.Add(this.btnAddProcess);
            this.pnlButtons.Controls.Add(this.btnCosting);
            this.pnlButtons.Controls.Add(this.button2);
            this.pnlButtons.Controls.Add(this.btnJobIn);
            this.pnlButtons.Controls.Add(this.cmbPrintList);
            this.pnlButtons.Controls.Add(this.btnView);
            this.pnlButtons.Controls.Add(this.optWithoutAdd);
            this.pnlButtons.Controls.Add(this.OptWithAddress);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Location = new Point(14, 5);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(988, 41);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnisMain
            // 
            this.btnisMain.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnisMain.ForeColor = Color.Purple;
            this.btnisMain.Location = new Point(383, 12);
            this.btnisMain.Name = "btnisMain";
            this.btnisMain.Size = new Size(62, 25);
            this.btnisMain.TabIndex = 138;
            this.btnisMain.Text = "&IsMain";
            this.btnisMain.UseVisualStyleBackColor = true;
            this.btnisMain.Click += new EventHandler(this.btnisMain_Click);
            // 
            // chkMainProcess
            // 
            this.chkMainProcess.AutoSize = true;
            this.chkMainProcess.Location = new Point(319, 12);
            this.chkMainProcess.Name = "chkMainProcess";
            this.chkMainProcess.Size = new Size(60, 17);
            this.chkMainProcess.TabIndex = 137;
            this.chkMainProcess.Text = "Is Main";
            this.chkMainProcess.UseVisualStyleBackColor = true;
            this.chkMainProcess.CheckStateChanged += new EventHandler(this.chkMainProcess_CheckStateChanged);
            this.chkMainProcess.CheckedChanged += new EventHandler(this.chkMainProcess_CheckedChanged);
            // 
            // btnPhotoExpense
            // 
            this.btnPhotoExpense.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPhotoExpense.ForeColor = Color.Purple;
            this.btnPhotoExpense.Location = new Point(673, 12);
            this.btnPhotoExpense.Name = "btnPhotoExpense";
            this.btnPhotoExpense.Size = new Size(83, 25);
            this.btnPhotoExpense.TabIndex = 40;
            this.btnPhotoExpense.Text = "Add Exps";
            this.btnPhotoExpense.UseVisualStyleBackColor = true;
            this.btnPhotoExpense.Click += new EventHandler(this.btnPhotoExpense_Click);
            // 
            // btnAddProcess
            // 
            this.btnAddProcess.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddProcess.ForeColor = Color.Purple;
            this.btnAddProcess.Location = new Point(444, 12);
            this.btnAddProcess.Name = "btnAddProcess";
            this.btnAddProcess.Size = new Size(107, 25);
            this.btnAddProcess.TabIndex = 41;
            this.btnAddProcess.Text = "&Add Process";
            this.btnAddProcess.UseVisualStyleBackColor = true;
            this.btnAddProcess.Click += new EventHandler(this.btnAddProcess_Click);
            // 
            // btnAddNewProcess
            // 
            this.btnAddNewProcess.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNewProcess.ForeColor = Color.Purple;
            this.btnAddNewProcess.Location = new Point(220, 647);
            this.btnAddNewProcess.Name = "btnAddNewProcess";
            this.btnAddNewProcess.Size = new Size(94, 25);
            this.btnAddNewProcess.TabIndex = 40;
            this.btnAddNewProcess.Text = "&Add New Process";
            this.btnAddNewProcess.UseVisualStyleBackColor = true;
            this.btnAddNewProcess.Visible = false;
            this.btnAddNewProcess.Click += new EventHandler(this.btnAddNewProcess_Click);
            // 
            // btnCosting
            // 
            this.btnCosting.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCosting.ForeColor = Color.Purple;
            this.btnCosting.Location = new Point(550, 12);
            this.btnCosting.Name = "btnCosting";
            this.btnCosting.Size = new Size(70, 25);
            this.btnCosting.TabIndex = 39;
            this.btnCosting.Text = "&Costing";
            this.btnCosting.UseVisualStyleBackColor = true;
            this.btnCosting.Click += new EventHandler(this.btnCosting_Click);
            // 
            // button2
            // 
            this.button2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = Color.Purple;
            this.button2.Location = new Point(240, 9);
            this.button2.Name = "button2";
            this.button2.Size = new Size(65, 25);
            this.button2.TabIndex = 36;
            this.button2.Text = "&Print";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // btnJobIn
            // 
            this.btnJobIn.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnJobIn.ForeColor = Color.Purple;
            this.btnJobIn.Location = new Point(619, 12);
            this.btnJobIn.Name = "btnJobIn";
            this.btnJobIn.Size = new Size(55, 25);
            this.btnJobIn.TabIndex = 38;
            this.btnJobIn.Text = "&JobIn";
            this.btnJobIn.UseVisualStyleBackColor = true;
            this.btnJobIn.Click += new EventHandler(this.btnJobIn_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(120, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(117, 21);
            this.cmbPrintList.TabIndex = 34;
            // 
            // btnprintlist
            // 
            this.btnprintlist.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnprintlist.ForeColor = Color.Purple;
            this.btnprintlist.Location = new Point(249, 640);
            this.btnprintlist.Name = "btnprintlist";
            this.btnprintlist.Size = new Size(94, 25);
            this.btnprintlist.TabIndex = 22;
            this.btnprintlist.Text = "&Print List";
            this.btnprintlist.UseVisualStyleBackColor = true;
            this.btnprintlist.Visible = false;
            this.btnprintlist.Click += new EventHandler(this.btnprintlist_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(249, 647);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(65, 25);
            this.btnPrint.TabIndex = 21;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnView
            // 
            this.btnView.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnView.ForeColor = Color.Purple;
            this.btnView.Location = new Point(755, 12);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(49, 25);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.optWithoutAdd.Location = new Point(8, 20);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new Size(116, 17);
            this.optWithoutAdd.TabIndex = 19;
            this.optWithoutAdd.Text = "&Without Address";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.OptWithAddress.Location = new Point(8, 1);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new Size(98, 17);
            this.OptWithAddress.TabIndex = 18;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Address";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(916, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(65, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(803, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(49, 25);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(852, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(65, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new Point(74, 52);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(110, 19);
            this.chkPrintPreview.TabIndex = 25;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = Color.Purple;
            this.label21.Location = new Point(298, 66);
            this.label21.Name = "label21";
            this.label21.Size = new Size(110, 17);
            this.label21.TabIndex = 21;
            this.label21.Text = "Jobwork  A/c :";
            this.label21.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.CmbUser);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1000, 52);
            this.pnlHeader.TabIndex = 14;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "JOBOUT UNSTICHED  LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new Point(778, 17);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new Size(149, 21);
            this.CmbUser.TabIndex = 7;
            this.CmbUser.Visible = false;
            this.CmbUser.SelectedIndexChanged += new EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // gbContainer
            // 
            this.gbContainer.Controls.Add(this.gbWork);
            this.gbContainer.Controls.Add(this.pnlSubHeader);
            this.gbContainer.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbContainer.Location = new Point(6, 70);
            this.gbContainer.Name = "gbContainer";
            this.gbContainer.Size = new Size(1000, 571);
            this.gbContainer.TabIndex = 1;
            this.gbContainer.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.chkshowLastyer);
            this.gbWork.Controls.Add(this.chkSelectAll);
            this.gbWork.Controls.Add(this.imgSerch);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.txtSerch);
            this.gbWork.Location = new Point(2, 82);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1005, 482);
            this.gbWork.TabIndex = 23;
            this.gbWork.TabStop = false;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new Point(91, 12);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new Size(117, 19);
            this.chkshowLastyer.TabIndex = 21;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.Visible = false;
            this.chkshowLastyer.CheckedChanged += new EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.chkSelectAll.Location = new Point(5, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(86, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = Color.Transparent;
            this.imgSerch.BackgroundImage = ((Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgSerch.Location = new Point(913, 9);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new Size(27, 18);
            this.imgSerch.TabIndex = 20;
            this.imgSerch.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(4, 42);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new Size(993, 437);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // txtSerch
            // 
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Size = new Size(250, 24);
            this.txtSerch.TabIndex = 14;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // pnlSubHeader
            // 
            this.pnlSubHeader.Controls.Add(this.pnlFilter);
            this.pnlSubHeader.Location = new Point(8, 20);
            this.pnlSubHeader.Name = "pnlSubHeader";
            this.pnlSubHeader.Size = new Size(1000, 60);
            this.pnlSubHeader.TabIndex = 0;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.cmbsales1);
            this.pnlFilter.Controls.Add(this.alstFilter);
            this.pnlFilter.Controls.Add(this.txtOtherRefNo);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.btnFilter);
            this.pnlFilter.Controls.Add(this.label12);
            this.pnlFilter.Controls.Add(this.label10);
            this.pnlFilter.Controls.Add(this.txtINvNO);
            this.pnlFilter.Controls.Add(this.amPeriod);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Location = new Point(3, 3);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(983, 55);
            this.pnlFilter.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.IndianRed;
            this.label4.Location = new Point(623, 32);
            this.label4.Name = "label4";
            this.label4.Size = new Size(57, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "&4 Sales :";
            // 
            // cmbsales1
            // 
            this.cmbsales1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbsales1.FormattingEnabled = true;
            this.cmbsales1.Location = new Point(686, 30);
            this.cmbsales1.Name = "cmbsales1";
            this.cmbsales1.Size = new Size(157, 23);
            this.cmbsales1.TabIndex = 16;
            this.cmbsales1.SelectedIndexChanged += new EventHandler(this.cmbsales1_SelectedIndexChanged);
            // 
            // txtOtherRefNo
            // 
            this.txtOtherRefNo.Location = new Point(135, 30);
            this.txtOtherRefNo.Name = "txtOtherRefNo";
            this.txtOtherRefNo.Size = new Size(274, 21);
            this.txtOtherRefNo.TabIndex = 9;
            this.txtOtherRefNo.TextChanged += new EventHandler(this.txtOtherRefNo_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.IndianRed;
            this.label2.Location = new Point(63, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(62, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "&2  RefNo:";
            // 
            // btnFilter
            // 
            this.btnFilter.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.Location = new Point(769, 4);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(74, 25);
            this.btnFilter.TabIndex = 17;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(413, 7);
            this.label12.Name = "label12";
            this.label12.Size = new Size(64, 15);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1 Worker";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(62, 5);
            this.label10.Name = "label10";
            this.label10.Size = new Size(15, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // txtINvNO
            // 
            this.txtINvNO.Location = new Point(501, 30);
            this.txtINvNO.Name = "txtINvNO";
            this.txtINvNO.Size = new Size(116, 21);
            this.txtINvNO.TabIndex = 13;
            this.txtINvNO.TextChanged += new EventHandler(this.txtINvNO_TextChanged);
            this.txtINvNO.KeyPress += new KeyPressEventHandler(this.txtINvNO_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.IndianRed;
            this.label3.Location = new Point(413, 35);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "&3 Voucher No:";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new Point(501, 7);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new Size(261, 22);
            this.alstFilter.TabIndex = 4;
            this.alstFilter.Load += new EventHandler(this.alstFilter_Load);
            this.alstFilter.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.KeyPress += new KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new Point(81, 2);
            this.amPeriod.Month = "4";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.Load += new EventHandler(this.amPeriod_Load);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // frmJobworkOutUnstichedListBELSAREX
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1020, 742);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.button1);
            this.KeyPreview = true;
            this.Name = "frmJobworkOutUnstichedListBELSAREX";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "joboutlist";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmJobworkOutUnstichedListBELSAREX_Load);
            this.Activated += new EventHandler(this.frmJobworkOutUnstichedListBELSAREX_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmJobworkOutUnstichedListBELSAREX_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmJobworkOutUnstichedListBELSAREX_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlSubHeader.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Writes start and end log lines and applies the theme and the user-rights state. Data
        /// loading is left to Activated, which runs after Load.
        /// </summary>
        private void frmJobworkOutUnstichedListBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbsales1 with the accounts of the process group and selects the first one.
        /// Accounts whose id matches one of three configured global account ids are skipped. If the
        /// read returns no accounts, the combo stays empty and later loads fail on the null
        /// selection.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                this.cmbsales1.Items.Clear();

                string AccNo = "0";


                AccNo = Program.oGlobal.Process3OutAcc.ToString();



                List<ABM6_Account.Account> lstData = new List<ABM6_Account.Account>();
                // The three empty arguments leave the group read otherwise unfiltered; only the
                // group number from Program.oGlobal.GrpProcess narrows it.
                lstData = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpProcess.ToString(), "", "", "");
                if (lstData.Count > 0)
                {
                    for (int i = 0; i < lstData.Count; i++)
                    {
                        if (lstData[i].Id__AM_AccId != Program.oGlobal.JobIn
                            && lstData[i].Id__AM_AccId != Program.oGlobal.JobWorkOutDupatta   && lstData[i].Id__AM_AccId != Program.oGlobal.Process2OrderAcc)
                        {
                            this.cmbsales1.Items.Add(new AmisysItem(lstData[i].Name__AM_AccName.ToString(), lstData[i].Id__AM_AccId, lstData[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
                        }
                    }
                    if (this.cmbsales1.Items.Count > 0)
                    {
                        // Setting Text to the first item's text selects that item and raises
                        // SelectedIndexChanged. During setup FilterFlag is "F", so that handler
                        // does not reload the grid at this point.
                        this.cmbsales1.Text = this.cmbsales1.Items[0].ToString();
                    }
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Offers the two print modes that button2_Click and btnPrint_Click compare by exact text,
        /// "Print" and "PrintList". Because Activated calls this on every activation, the selection
        /// returns to "Print" each time the form regains focus.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Print");
                this.cmbPrintList.Items.Add("PrintList");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form is activated. When a handler has just set GvId and intRow
        /// (returning from edit, view, job-in, add-process or expense forms), it only refreshes the
        /// grid, and only if setup has finished, then clears both fields. Otherwise it runs the
        /// full setup: user combo, grid columns, date range, account combo, first load and the
        /// context menu. The theme and user rights are applied on both paths.
        /// </summary>
        private void frmJobworkOutUnstichedListBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               
                Fill_ComboPrint();
                string TellerFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "JobInvFlag", "T");

                // intRow starts at 0 and GvId at 0, so the very first activation always takes the
                // setup branch below.
                if ((this.intRow >= 0) && (this.GvId > 0L))
                {
                    if (this.FilterFlag == "T")
                    {
                        this.Fill_InvoiceGridView();
                    }
                    // The fields are reset so that a plain re-activation (switching windows) falls
                    // through to the setup branch instead of refreshing again.
                    this.intRow = 0;
                    this.GvId = 0L;
                }
                else
                {
                    // FilterFlag is lowered before any combo is filled, so the combos' change
                    // events do not trigger loads during setup.
                    this.FilterFlag = "F";
                    this.Fill_ComboUser();
                    base.CancelButton = this.btnCancel;
                    this.AddColumns();
                    // Period mode "M" gives a month-wise range; any other value (default "D")
                    // gives a date range of PeriodDays days ending today. A PeriodDays value that
                    // is not an integer makes int.Parse throw, and the catch then shows the
                    // message and skips the rest of setup.
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "Period", "D");
                    int result = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "PeriodDays", "7"));
                    // Both dates are set to today and the period passes through DATEWISE before
                    // ending in MONTHWISE, which is the mode the control keeps.
                    if (str2 == "M")
                    {
                        this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        this.amPeriod.Period = "DATEWISE";
                        this.amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        this.amPeriod.Period = "DATEWISE";
                        string month = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();
                        int num3 = DateTime.Now.Day;
                        string inputString = "";
                        // Worked example with PeriodDays 7: on day 20 of month 5 of 2024 the
                        // string is "13/5/2024", giving a From date of the 13th. On day 5, since 5
                        // is not greater than 7, the range starts on "01/5/2024". The range
                        // therefore never reaches back into the previous month.
                        if (num3 > result)
                        {
                            inputString = (num3 - result) + "/" + month + "/" + year;
                        }
                        else
                        {
                            inputString = "01/" + month + "/" + year;
                        }
                        // The string is built as day/month/year and parsed with that fixed
                        // format, whatever the current culture.
                        this.amPeriod.FromDate = DateTime.ParseExact(inputString, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        this.amPeriod.ToDate = DateTime.Now;
                    }
                    // Preview is on by default, so Print_Report, btnprintlist_Click and the
                    // button2 print paths open a viewer instead of sending output straight to the
                    // printer.
                    this.chkPrintPreview.Checked = true;
                    fill_comboSales();
                    // The first load runs while FilterFlag is still "F"; raising it afterwards
                    // enables reloading from the filter controls from then on.
                    this.Fill_InvoiceGridView();
                    this.FilterFlag = "T";
                    // CMenuStrip is a shared strip held by Program.oGlobal, so its items are
                    // cleared and rebuilt here to point at this form's handlers before it is
                    // attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&IsMain", (Image)null, new EventHandler(this.btnisMain_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Add Process", (Image)null, new EventHandler(this.btnAddProcess_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Costing", (Image)null, new EventHandler(this.btnCosting_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&JobIn", (Image)null, new EventHandler(this.btnJobIn_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Add PhotoExp.", (Image)null, new EventHandler(this.btnPhotoExpense_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, new EventHandler(this.btnView_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(this.button2_Click));
                    this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    // Focus goes to the period control at the end of setup, but FillGridView has
                    // already moved focus to the search box when rows were loaded.
                    this.amPeriod.Focus();
                
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Copies the current filter controls into ObjInvoiceFilter and hands it to FillGridView.
        /// Every filter-driven reload on this screen comes through here. Any parse or cast error,
        /// for instance from a voucher range or an empty account combo, is caught, shown and
        /// logged, and the grid is not reloaded.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // The first user item is the "User" placeholder with value 0, so selecting it or
                // any other item whose text is "User" sends UserId 0.
                if (this.CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0L;
                }
                DateTime time1 = this.amPeriod.FromDate;
                this.strSDate = time1.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = time1;
                DateTime time2 = this.amPeriod.ToDate;
                this.strEDate = time2.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.ToDate = time2;
                // SalesId is reset here and set again from the account combo further down, so its
                // final value always comes from cmbsales1.
                this.ObjInvoiceFilter.SalesId = 0L;
                string str = "0";
                string str2 = "0";
                // The voucher box accepts a single number or a range "a-b". For a range, the two
                // parts are ordered and each is turned into an invoice number by the data layer
                // for strStartNum and strEndNum.
                if (this.txtINvNO.Text.ToString() != "")
                {
                    string str3 = this.txtINvNO.Text.ToString();
                    if (str3.Contains("-"))
                    {
                        int num2 = str3.Length;
                        int index = str3.IndexOf("-");
                        if (index > 0)
                        {
                            str = str3.Substring(0, index);
                        }
                        if (num2 != (index + 1))
                        {
                            str2 = str3.Substring(index + 1);
                        }
                        // Worked example: "12-5" gives str "12" and str2 "5"; since 12 > 5 they
                        // are swapped, so the range runs from 5 to 12. "-5" leaves str at "0",
                        // giving 0 to 5, and "12-" leaves str2 at "0", which after the swap also
                        // gives 0 to 12.
                        if (long.Parse(str) > int.Parse(str2))
                        {
                            string str4 = str;
                            str = str2;
                            str2 = str4;
                        }
                        this.ObjInvoiceFilter.InvoiceNo = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(str));
                        this.ObjInvoiceFilter.strEndNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(str2));
                    }
                    else
                    {
                        // A single number such as "7" becomes both the start and the end of the
                        // range.
                        str = this.txtINvNO.Text;
                        str2 = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.InvoiceNo = this.txtINvNO.Text;
                        this.ObjInvoiceFilter.strStartNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(str));
                        this.ObjInvoiceFilter.strEndNum = this.ObjJobworkDL.GetInvoiceNumber(long.Parse(str2));
                    }
                }
                else
                {
                    // An empty voucher box clears InvoiceNo but leaves strStartNum and strEndNum
                    // at the values from the previous load.
                    string str7 = "";
                    this.ObjInvoiceFilter.InvoiceNo = str7;
                }
                this.ObjInvoiceFilter.CustId = this.alstFilter.SelId;
                // If cmbsales1 has no selection, this cast gives null and reading Text2 throws;
                // the catch below reports it and the grid keeps its old rows.
                this.ObjInvoiceFilter.InvType = ((AmisysItem)this.cmbsales1.SelectedItem).Text2.ToString();
                // The data read is limited to the "JO" suffix, the same suffix passed to the
                // delete and main-process checks.
                this.ObjInvoiceFilter.Suffix = "JO";
                this.ObjInvoiceFilter.LRNo = "";
                // Both amount bounds are set to -1.0 and the transport name to empty, so these
                // fields carry the same values on every load.
                this.ObjInvoiceFilter.AmountFrom = -1.0;
                this.ObjInvoiceFilter.AmountTo = -1.0;
                this.ObjInvoiceFilter.TransportName = "";
                this.ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                this.ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                this.ObjInvoiceFilter.SalesId = ((AmisysItem)this.cmbsales1.SelectedItem).Value;
                this.ObjInvoiceFilter.LRNo = this.txtOtherRefNo.Text.ToString();
                // The last-year flag is passed as "T" or "F" following chkshowLastyer.
                if (this.chkshowLastyer.Checked)
                {
                    this.ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    this.ObjInvoiceFilter.LastYearFlag = "F";
                }
                this.ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                this.ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                // Unticking Select All before reloading keeps the header check box in line with
                // the fresh rows, whose check marks start at 0.
                this.chkSelectAll.Checked = false;
                this.FillGridView(this.ObjInvoiceFilter);
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid layout: it empties rows and columns, puts the shared check-mark column
        /// at index 0, and lets AmiGridView add the remaining columns for the
        /// "JobworkOutUnstichedList" layout. The column indices used throughout this form depend on
        /// that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.Columns.Add(this.Ochk);
                this.dataGridView1.SelectionMode = (DataGridViewSelectionMode.FullRowSelect);



                // The grid is passed by ref so the helper can add and configure its columns in
                // place.
                AmiGridView.SetGridViewList("JobworkOutUnstichedList", ref this.dataGridView1);
                this.dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Applies widths, visibility and row colours to fixed column indices 0 to 4, so the grid
        /// must already have at least five columns; with fewer, an index error is caught and
        /// reported.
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
                this.dataGridView1.SelectionMode = (DataGridViewSelectionMode.FullRowSelect);
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in frmJobworkOutUnstichedNewBELSAREX in "Edit" mode. Rows with a
        /// light-yellow serial cell (records from another year, marked by FillGridView) and rows
        /// whose column 23 (RcvdQty) is not "0" are refused. With an empty grid CurrentRow is null,
        /// and the Index read throws into the catch.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = this.dataGridView1.Rows.Count;

                DataGridViewRow dgr = new DataGridViewRow();

                dgr = this.dataGridView1.CurrentRow;


                this.intRow = dgr.Index;
                // The colour is compared through ToString; FillGridView sets Color.LightYellow on
                // column 1 of rows whose year is not Program.CurrentYear.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString()== Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Column 23 holds the received quantity written by FillGridView, so any record
                // with a quantity already received cannot be edited.
                if (this.dataGridView1[0x17, this.intRow].Value.ToString() != "0")
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                else
                {
                    // Setting GvId here also makes the next Activated event refresh the grid when
                    // the user returns from the edit form.
                    this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                    string str = this.dataGridView1[3, this.intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + str);
                    frmJobworkOutUnstichedNewBELSAREX belsarex = new frmJobworkOutUnstichedNewBELSAREX();
                    belsarex.SaveFlag = "Edit";
                    belsarex.Flag = "N";
                    belsarex.ItemId = Convert.ToInt64(this.GvId.ToString());
                    belsarex.MdiParent = this.MdiParent;
                    belsarex.Show();
                    // The edit form is shown first and then filled with the record's data.
                    belsarex.Fill_ControlsWithData(this.GvId);
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Closing the form raises FormClosed, which resets the global selections and replaces the
        /// shared form instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the totals row. It renumbers visible rows 1, 2, 3… in column 1, clears their
        /// check marks, and sums columns 14 to 21 and 26 over visible rows, writing the sums into
        /// the last row. Hidden rows keep their old serial numbers and are left out of both the
        /// sums and the numbering.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int rowCount = this.dataGridView1.Rows.Count;
                double x5 = 0d;
                double x6 = 0d;
                double x7 = 0d;
                double x8 = 0d;
                double x9 = 0d;
                double x10 = 0d;
                double x11 = 0d;
                double x12 = 0d;
                double x13 = 0d;
                int srno = 0;
                // The loop stops before the last row because that row receives the totals rather
                // than contributing to them.
                for (int i1 = 0; i1 < (rowCount - 1); i1++)
                {
                        if ( (this.dataGridView1.Rows[i1].Visible == true))
                        {
                            // Recomputing totals also unchecks every visible row, so any selection
                            // made before a search or a delete is lost.
                            this.dataGridView1[0, i1].Value = 0;
                            this.dataGridView1[1, i1].Value = srno + 1;
                            // Empty or null cells are skipped, so they add nothing. Any other text
                            // is parsed with double.Parse, and a failure ends the method through
                            // the empty catch, leaving the totals unwritten.
                            if ((this.dataGridView1[0x1a, i1].Value != null) && (this.dataGridView1[0x1a, i1].Value.ToString() != ""))
                            {
                                x5 += double.Parse(this.dataGridView1[0x1a, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[14, i1].Value != null) && (this.dataGridView1[14, i1].Value.ToString() != ""))
                            {
                                x6 += double.Parse(this.dataGridView1[14, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[15, i1].Value != null) && (this.dataGridView1[15, i1].Value.ToString() != ""))
                            {
                                x7 += double.Parse(this.dataGridView1[15, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[0x10, i1].Value != null) && (this.dataGridView1[0x10, i1].Value.ToString() != ""))
                            {
                                x8 += double.Parse(this.dataGridView1[0x10, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[0x11, i1].Value != null) && (this.dataGridView1[0x11, i1].Value.ToString() != ""))
                            {
                                x9 += double.Parse(this.dataGridView1[0x11, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[0x12, i1].Value != null) && (this.dataGridView1[0x12, i1].Value.ToString() != ""))
                            {
                                x10 += double.Parse(this.dataGridView1[0x12, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[0x13, i1].Value != null) && (this.dataGridView1[0x13, i1].Value.ToString() != ""))
                            {
                                x11 += double.Parse(this.dataGridView1[0x13, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[20, i1].Value != null) && (this.dataGridView1[20, i1].Value.ToString() != ""))
                            {
                                x12 += double.Parse(this.dataGridView1[20, i1].Value.ToString());
                            }
                            if ((this.dataGridView1[0x15, i1].Value != null) && (this.dataGridView1[0x15, i1].Value.ToString() != ""))
                            {
                                x13 += double.Parse(this.dataGridView1[0x15, i1].Value.ToString());
                            }
                            srno++;
                        }
                }
                // Example: visible rows holding 10 and 15.5 in column 14 put "25.5" in column 14
                // of the last row.
                this.dataGridView1[0x1a, rowCount - 1].Value = x5.ToString();
                this.dataGridView1[14, rowCount - 1].Value = x6.ToString();
                this.dataGridView1[15, rowCount - 1].Value = x7.ToString();
                this.dataGridView1[0x10, rowCount - 1].Value = x8.ToString();
                this.dataGridView1[0x11, rowCount - 1].Value = x9.ToString();
                this.dataGridView1[0x12, rowCount - 1].Value = x10.ToString();
                this.dataGridView1[0x13, rowCount - 1].Value = x11.ToString();
                this.dataGridView1[20, rowCount - 1].Value = x12.ToString();
                this.dataGridView1[0x15, rowCount - 1].Value = x13.ToString();
                // The "Total" label goes in column 3, where data rows show the prefix and number.
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 1].Value = "Total";
                this.dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours, which overwrite any row
                // colour FillGridView gave that row.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Clears the grid and fills one row per record returned by
        /// ReadAll_JobOutUnstiched_BELSAREX. It writes ids, numbers, dates, quantities and status
        /// cells into fixed column indices, colours rows by status, marks the last row as the
        /// totals row and computes totals. An empty result leaves the grid empty, with no totals
        /// row.
        /// </summary>
        public void FillGridView(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                List<Jobwork> lstData = new List<Jobwork>();
                lstData = ObjJobworkDL.ReadAll_JobOutUnstiched_BELSAREX(ObjInvoiceFilter);
                // When no records come back, nothing more happens: no totals row, no colouring and
                // no focus change.
                if (lstData.Count == 0)
                {
                }
                else
                {
                    for  (int oIndex = 0; oIndex < lstData.Count; oIndex++)
                    {
                        this.dataGridView1.Rows.Add();

                        // Column 0 starts unchecked, and column 1 holds a 1-based serial, whose
                        // tooltip shows the record id also stored in column 2.
                        this.dataGridView1[0, oIndex].Value = 0;
                        this.dataGridView1[1, oIndex].Value = oIndex + 1;
                        this.dataGridView1.Rows[oIndex].Cells[1].ToolTipText = ((lstData[oIndex].Id__IM_Id).ToString());
                        this.dataGridView1[2, oIndex].Value = lstData[oIndex].Id__IM_Id;
                        // Column 3 shows the prefix and invoice number joined by a hyphen, for
                        // example prefix "A" and number 15 give "A-15"; edit, view and delete log
                        // this text.
                        this.dataGridView1[3, oIndex].Value = lstData[oIndex].Prefix__IM_Prefix.ToString() + "-" + lstData[oIndex].InvoiceNumber__IM_InvoiceNo;
                        this.dataGridView1[4, oIndex].Value = lstData[oIndex].Date__IM_Date;
                        this.dataGridView1[5, oIndex].Value = lstData[oIndex].InvNo__IM_InvNo;
                        this.dataGridView1[8, oIndex].Value = lstData[oIndex].CustomerId__IM_CustId;
                        this.dataGridView1[9, oIndex].Value = lstData[oIndex].CustName;
                        // Column 8 holds the customer id, column 9 the customer name, and the id
                        // is repeated as the name cell's tooltip.
                        this.dataGridView1.Rows[oIndex].Cells[9].ToolTipText = ((lstData[oIndex].CustomerId__IM_CustId).ToString());
                        this.dataGridView1[11, oIndex].Value = lstData[oIndex].ChallanNo__IM_ChallanNo;
                        this.dataGridView1[12, oIndex].Value = lstData[oIndex].LRNo__IM_LRNo;
                        this.dataGridView1[0x16, oIndex].Value = lstData[oIndex].Mtrs;
                        this.dataGridView1[0x17, oIndex].Value = lstData[oIndex].RcvdQty;
                        // Column 24 holds the balance rounded to a whole number, for example Mtrs
                        // 100.4 and RcvdQty 40 give 60.4, which rounds to 60.
                        this.dataGridView1[0x18, oIndex].Value = Math.Round((double)(lstData[oIndex].Mtrs - lstData[oIndex].RcvdQty), 0);
                        // A cleared record ("T") is coloured light green; otherwise any received
                        // quantity above 0 gives light blue. Cleared takes precedence.
                        if (lstData[oIndex].Cleared__IM_Cleared == "T")
                        {
                            this.dataGridView1.Rows[oIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                        }
                        else if (lstData[oIndex].RcvdQty > 0)
                        {
                            this.dataGridView1.Rows[oIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        }
                        // Columns 30 to 35 hold the cleared flag, the paid flag, the order id, the
                        // other reference, the job-in date and the first remark; btnJobIn reads
                        // the cleared flag from column 30.
                        this.dataGridView1[0x1e, oIndex].Value = lstData[oIndex].Cleared__IM_Cleared;
                        this.dataGridView1[0x1f, oIndex].Value = lstData[oIndex].Paid__IM_Paid;
                        this.dataGridView1[0x20, oIndex].Value = lstData[oIndex].OrderId__IM_OrderId;
                        this.dataGridView1[0x23, oIndex].Value = lstData[oIndex].Remarks1__IM_Remarks1;
                        this.dataGridView1[0x21, oIndex].Value = lstData[oIndex].OtherRef__IM_OtherRef;
                        // The check compares the date with DateTime.MinValue, which means no
                        // job-in date.
                        if (lstData[oIndex].JobInDate.Date == DateTime.MinValue)
                        {
                            this.dataGridView1[0x22, oIndex].Value = "";
                        }
                        else
                        {
                            this.dataGridView1[0x22, oIndex].Value = lstData[oIndex].JobInDate.ToShortDateString();
                        }
                        // Records from a year other than Program.CurrentYear get a light-yellow
                        // serial cell, which btnEdit and btnDelete check before refusing to change
                        // the record.
                        if (lstData[(oIndex)].Year__IM_Year != Program.CurrentYear)
                        {
                            this.dataGridView1[1, oIndex].Style.BackColor = Color.LightYellow;
                        }
                    }
                    // The last row present is labelled "Total"; Clear_Filter and
                    // Calculate_BillTotal then fill its sums and colours.
                    int rowCount = this.dataGridView1.Rows.Count;
                    this.dataGridView1[3,rowCount - 1].Value = "Total";
                    this.Clear_Filter();
                    this.Calculate_BillTotal();
                    this.dataGridView1.Rows[rowCount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                    // Focus moves to the search box once the rows are loaded.
                    this.txtSerch.Focus();
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Deletes the current row's record after a Yes/No confirmation. The same checks as editing
        /// apply: the row must have an id, must not be light-yellow, and must have a received
        /// quantity of "0". A No answer is only logged; Yes passes control to DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = this.dataGridView1.Rows.Count;
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                // A row with no id in column 2 is ignored silently.
                if (this.dataGridView1[2, dgr.Index].Value == null)
                {
                    return;
                }
                this.intRow = dgr.Index;

                // Here the colour is compared directly with Color.LightYellow, the colour
                // FillGridView sets for records of another year.
                if (dataGridView1[1, intRow].Style.BackColor == Color.LightYellow)
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                if (this.dataGridView1[0x17, this.intRow].Value.ToString() != "0")
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                string str = this.dataGridView1[3, this.intRow].Value.ToString();

                // The prompt shows the column 3 text, for example "A-15", so the user can confirm
                // which record will be deleted.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " +  str + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;

                    case DialogResult.Yes:
                        this.DELETE_Function();
                        break;

                    default:
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Deletes the record of the current grid row through the data layer, and only when that
        /// call returns 0 or more removes the row and recomputes the totals. It reads the current
        /// row again itself, so the row that is current when the user answers Yes is the one
        /// deleted.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                int count = this.dataGridView1.Rows.Count;
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                this.intRow = dgr.Index;


                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                string str = this.dataGridView1[3, this.intRow].Value.ToString();
                str = ((AmisysItem)this.cmbsales1.SelectedItem).Text2.ToString();

                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);

                // The data layer deletes by id with the "JO" suffix. The grid is changed only
                // after this call succeeds; a failed delete returns a negative value.
                if (ObjJobworkDL.Delete_StockVoucher_BELSAREX(this.GvId, "JO", "Delete") < 0)
                    return;


                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed only after the data-layer call has succeeded, and the totals
                // are then recomputed without it, which also renumbers the remaining visible rows.
                this.dataGridView1.Rows.RemoveAt(this.intRow);
                this.Calculate_BillTotal();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter values, whatever the value of FilterFlag.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called before the worker picker shows its list. It places the popup relative to
        /// gbContainer (520 pixels right and 90 down from its origin), sizes it to 420 by 350, and
        /// sets the connection, the list's section name and the account group it lists.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                this.alstFilter.X_Axis = this.gbContainer.Location.X + 0x208;
                this.alstFilter.Y_Axis = this.gbContainer.Location.Y + 90;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.W_Width = 420;
                this.alstFilter.H_Height = 350;
                this.alstFilter.strSectionName = "UserAccountList12";
                this.alstFilter.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Choosing a worker reloads the grid at once, without the FilterFlag check the combo
        /// handlers use.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on leaving the control, but only once setup has finished.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs on Click, after Checked has already changed, and sets column 0 to 1 or 0 on every
        /// row except the last, the totals row. Hidden rows are included.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int count;
                if (this.chkSelectAll.Checked)
                {
                    count = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < (count - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!this.chkSelectAll.Checked)
                {
                    count = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < (count - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Enter in the worker picker is turned into Tab to move on. With KeyPreview on, the form's
        /// own KeyPress also sees the Enter and reloads the grid.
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
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Opens the current row's record in frmJobworkOutUnstichedNewBELSAREX in "View" mode, with
        /// none of the year or quantity checks edit uses. Setting GvId makes the next activation
        /// refresh the grid.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = this.dataGridView1.Rows.Count;
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                string str = this.dataGridView1[3, this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + str);
                frmJobworkOutUnstichedNewBELSAREX belsarex = new frmJobworkOutUnstichedNewBELSAREX();
                belsarex.SaveFlag = "View";
                belsarex.Flag = "N";
                belsarex.ItemId = Convert.ToInt64(this.GvId.ToString());
                belsarex.MdiParent = this.MdiParent;
                belsarex.Show();
                belsarex.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Joins the column 2 ids of the checked rows, leaving out the last row, into a comma list
        /// and returns how many rows were checked through intPurchaseRecs. For example, checked
        /// rows with ids 15 and 22 give "15,22" and 2. No checked rows give "" and 0. On an error
        /// the message is shown and "" is returned, with the count left at however many rows had
        /// been checked before the error.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < (count - 1); i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long num3 = 0L;
                        num3 = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        str = str + num3.ToString() + ",";
                        intPurchaseRecs++;
                    }
                }
                // The trailing comma added after each id is removed only when at least one id was
                // written.
                if (intPurchaseRecs > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return "";
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With KeyPreview on, this sees keys from every control on the form. Escape reassigns
        /// CancelButton, and Enter reloads the grid whatever the value of FilterFlag.
        /// </summary>
        private void frmJobworkOutUnstichedListBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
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
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on a selection change, but only once setup has finished.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        /// <summary>
        /// Recomputes the totals row; FillGridView calls it before calling Calculate_BillTotal
        /// itself.
        /// </summary>
        public void Clear_Filter()
        {
            try
            {
                this.Calculate_BillTotal();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the job-in form for the current row, prefilled from this job-out record. A row
        /// whose column 30 cleared flag is "T" only shows a warning, and the job-in form is not
        /// shown. Setting GvId makes the next activation refresh the grid.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                // The job-in form is created before any check, so in the cleared branch it only
                // receives ClearFlag "T".
                frmJobworkInUnstichedNewForBELSAREX belsarex = new frmJobworkInUnstichedNewForBELSAREX();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                if (this.dataGridView1[2, dgr.Index].Value == null)
                {
                    return;
                }
                this.intRow = dgr.Index;
                long num2 = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                if (this.dataGridView1[0x1e, this.intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    belsarex.ClearFlag = "T";
                }
                else
                {
                    // The target form is put in "New" mode with DirectFlag "T" and the selected
                    // id, then shown, and only after that filled from the job-out record.
                    belsarex.SaveFlag = "New";
                    belsarex.Flag = "N";
                    belsarex.SelectedId = num2;
                    belsarex.DirectFlag = "T";
                    belsarex.MdiParent = this.MdiParent;
                    belsarex.Show();
                    belsarex.Fill_DirectData_FromJobworkOut(num2);
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends "Print" to Print_Report and "PrintList" to the list print handler; any other text
        /// in cmbPrintList does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                string str1 = cmbPrintList.Text.ToString();
                if (str1 == "Print")
                {
                    this.Print_Report();
                }
                else if (str1 == "PrintList")
                {
                    btnprintlist_Click(sender, e);
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints JobOut.rpt for the checked rows, leaving out the last row. The report table is
        /// emptied, then one insert is made per checked id, with the suffix "Jobwork Out", an
        /// address flag and the account combo's Text2, and the report reads that table using the
        /// machine id as its parameter. It finishes by unticking every row.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string inputString = "";
                string str3 = "";
                List<long> list = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();
                // The current row is read even though printing uses the checked rows; with an
                // empty grid this read throws into the catch before anything is printed.
                dgr = this.dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                int num1 = 0;
                for (int index = 0; index < (count - 1); index++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value) == true)
                    {
                        list.Add(long.Parse(this.dataGridView1[2, index].Value.ToString()));
                    }
                    else
                    {
                    }
                }
                int num3 = list.Count;
                // The report table is emptied before the selection is checked, so even a "select a
                // record" outcome leaves it empty.
                int num4 = this.ObjJobworkDL.Delete_rpt_invoice();
                inputString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                this.Originaldup = "Original";

                
                Invoice obj = new Invoice();

                // 'Y' with address, 'N' without. 'T' is sent only if neither option is checked,
                // and since OptWithAddress starts checked that needs a state the designer does not
                // set.
                char Lrcharges = 'T';
                if (OptWithAddress.Checked == true)
                {
                    Lrcharges = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    Lrcharges = 'N';
                }
                string InvSuffix ="Jobwork Out";

                string InvType = ((AmisysItem)cmbsales1.SelectedItem).Text2.ToString();
                // Example: checked ids 15 and 22 lead to two inserts, one per id, all with the
                // same suffix, flag and type.
                for (num1 = 0; num1 < num3; num1++)
                {
                    long num5 = long.Parse(list[num1].ToString());
                    this.ObjJobworkDL.InsertData_FromJobwork_Torpt_invoice_BELSAREX(num5, InvSuffix, Lrcharges, InvType);
                }

                if (num3 == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (num3 != 0)
                {
                    rptViewerCustomer customer = new rptViewerCustomer();
                    customer.ReportName = "JobOut.rpt";
                    str3 = "JobOut.rpt";
                    customer.ReportPath = Program.oGlobal.RptPath;
                    // The report is given 3 parameter fields, and only the first slot, the machine
                    // id, is filled; both the direct-print call and the preview receive that
                    // value.
                    customer.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Unticked preview prints directly; ticked preview, the default set by
                    // Activated, opens the viewer.
                    if (!this.chkPrintPreview.Checked)
                    {

                        rptViewerCustomer.MyDirect_PrintToPrinter(str3, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        customer.item[0] = Program.oGlobal.MacId.ToString();
                        customer.Show();
                    }
                }
                // Unlike Select All, this loop also writes 0 to the last, totals row.
                int j = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (num1 = 0; num1 < j; num1++)
                {
                    this.dataGridView1[0, num1].Value = 0;
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        /// <summary>
        /// Puts the "User" placeholder with id 0 first, then one item per entry in Program.lstUser
        /// with its id, and selects the placeholder, which Fill_InvoiceGridView turns into UserId
        /// 0.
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
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints ProcessjobList.rpt for the checked rows. The ids come from Get_Selected_Invoices,
        /// the report table is emptied for id 0, the rows are inserted in one call with the comma
        /// list and the address flag, and the report is then previewed or printed directly, after
        /// which every check mark is cleared.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                List<long> list = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                string ids = "";
                int intPurchaseRecs = 0;
                // A count of 0 stops here with a message, before the report table is touched.
                ids = this.Get_Selected_Invoices(ref intPurchaseRecs);
                if (intPurchaseRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    int num1 = this.ObjJobworkDL.Delete_rpt_invoice(Convert.ToInt64(0));
                    // The address flag defaults to 'Y' and becomes 'N' only when "Without Address"
                    // is checked.
                    char Lrcharges = 'Y';
                    if (this.optWithoutAdd.Checked == true)
                    {
                        Lrcharges = 'N';
                    }
                    num1 = this.ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(ids, Lrcharges);
                    rptViewerCustomer customer = new rptViewerCustomer();
                    customer.ReportName = "ProcessjobList.rpt";
                    str = "ProcessjobList.rpt";
                    customer.ReportPath = Program.oGlobal.RptPath;
                    customer.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (!this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(str, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        customer.item[0] = Program.oGlobal.MacId.ToString();
                        customer.Show();
                    }
                    // All rows, the totals row included, are unticked once the report has been
                    // sent.
                    int j = this.dataGridView1.Rows.Count;
                    this.chkSelectAll.Checked = false;
                    for (int i = 0; i < j; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens frmJobworkPurchaseBELSAREXNew prefilled from exactly one checked job-out row. The
        /// current row must have an id and must not read "T" in column 34, a zero in column 23 asks
        /// for confirmation, and the checked-row count must be exactly 1. The checked row's id list
        /// and the account combo's Text2 are passed on, and the form is filled after it is shown.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int purno = 0;
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                if (this.dataGridView1[2, dgr.Index].Value == null)
                {
                    return;
                }
                this.intRow = dgr.Index;
                string str = this.dataGridView1[0x22, this.intRow].Value.ToString();
                if (str == "T")
                {
                    MessageBox.Show("AlReady Generated Bill", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Column 23 holds the received quantity written by FillGridView; when it is 0 the
                // user must confirm with Yes to go on.
                double issMtrs = Convert.ToDouble(this.dataGridView1[0x17, this.intRow].Value.ToString());
                if (issMtrs == 0)
                {
                    switch (MessageBox.Show("Issued mtrs is 0. Are you sure generate Invoice  For This Job ?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            break;

                        case DialogResult.No:
                            return;
                    }
                }
                // The checks use the checked rows, while the earlier checks used the current row,
                // so the one checked row can differ from the row those checks looked at.
                int intPurchaseRecs = 0;
                this.strInvoicesList = this.Get_Selected_Invoices(ref intPurchaseRecs);
                if (intPurchaseRecs == 0)
                {
                    MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (intPurchaseRecs != 1)
                {
                    MessageBox.Show("Select Only One Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                frmJobworkPurchaseBELSAREXNew belsarex = new frmJobworkPurchaseBELSAREXNew();
                belsarex.SaveFlag = "New";
                belsarex.Flag = "N";
                belsarex.SelectedJobworkNo = purno;
                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                belsarex.DirectFlag = "T";
                belsarex.Suffix = ((AmisysItem)this.cmbsales1.SelectedItem).Text2.ToString();
                belsarex.MdiParent = this.MdiParent;
                belsarex.Show();
                belsarex.Fill_DirectData_FromJobworkNew(this.strInvoicesList, "");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        
        /// <summary>
        /// Lets only digits, Backspace and one hyphen into the voucher box. Once the text contains
        /// a hyphen, further hyphens are rejected, so typed input stays in the "a" or "a-b" shape
        /// that Fill_InvoiceGridView splits.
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
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On leaving the search box it runs the grid search unless the box still shows the
        /// placeholder text, recomputes totals for the rows left visible, and puts the placeholder
        /// back when the box is empty.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box is not the placeholder, so the search runs with empty text before
                // the placeholder is restored below.
                if (this.txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                    this.Calculate_BillTotal();
                }
                // Restoring the placeholder here means the next leave skips the search until the
                // user types something else.
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 of a row other than
        /// the last, so users can tick data rows but not the totals row or any other column.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgc = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                int columnIndex = dgc.ColumnIndex;
                int rowsno = dgc.RowIndex;
                if (columnIndex == 0 && rowsno != (rowCount - 1))
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on a user change, but only once setup has finished; Fill_ComboUser's
        /// own selection during setup is skipped by this check.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// While the last-year option is ticked, any period change is forced back to MONTHWISE.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (this.chkshowLastyer.Checked)
                {
                    this.amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtOtherRefNo_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtCuseRefNo_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtINvNO_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reloads the grid on a selection change, but only once setup has finished.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InvoiceGridView();
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void chkJobIn_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads for the newly chosen account once setup has finished; fill_comboSales's initial
        /// selection is skipped because FilterFlag is still "F" then.
        /// </summary>
        private void cmbsales1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InvoiceGridView();
            }
        }

        /// <summary>
        /// Reached from the visible Print button and the context menu. It sends "Print" to
        /// Print_JobOut and "PrintList" to Print_JobOutList.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string str1 = cmbPrintList.Text.ToString();
            if (str1 == "Print")
            {
                this.Print_JobOut();
            }
            else if (str1 == "PrintList")
            {
                this.Print_JobOutList();
            }
        }
        /// <summary>
        /// Opens JobOutUnstiched1.Rpt for rows that are both checked and visible, leaving out the
        /// last row. The report receives four named parameters: the address flag, the account
        /// combo's text, the comma list of ids and the MaxCounter1 INI value (default "20").
        /// </summary>
        public void Print_JobOut()
        {
            // The last row is left out as the totals row. With an empty grid count is -1, and
            // Math.Max keeps the array sizes at 0, so the loop does not run and the "select"
            // message is shown.
            int count = this.dataGridView1.Rows.Count - 1;
            int index = 0;
            long[] CurInvoiceArray = new long[Math.Max(count, 0)];
            List<long> list = new List<long>();
            string str = "";
            long[] num3 = new long[Math.Max(count, 0)];
            for (int i = 0; i < count; i++)
            {
                long num4 = 0L;
                // Rows hidden by the search are skipped even if they were ticked before the
                // search.
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    if (this.dataGridView1.Rows[i].Visible)
                    {
                        num4 = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        str = str + num4.ToString() + ",";
                        CurInvoiceArray[index] = num4;
                        index++;
                    }
                }
            }
            if (index == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Example: ids 15 and 22 produce "15,22," and trimming gives "15,22" for strIds1.
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                // The header flag is "Y" for With Address and "N" otherwise.
                string str2 = "N";
                if (this.OptWithAddress.Checked)
                {
                    str2 = "Y";
                }
                else if (this.optWithoutAdd.Checked)
                {
                    str2 = "N";
                }
                num3[0] = 1L;
                rptViewer viewer = new rptViewer();
                viewer.ReportName = "JobOutUnstiched1.Rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unticked.
                if (!this.chkPrintPreview.Checked)
                {
                    viewer.DirectPrint = "T";
                }
                // MaxCounter1 is read from the JobworkOutlist section on each print and passed as
                // the DMFactor parameter.
                string str3 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutlist", "MaxCounter1", "20");
                List<AmisysItem> pList = new List<AmisysItem>();
                pList.Add(new AmisysItem("HeaderVisible", 0L, str2, 0.0));
                pList.Add(new AmisysItem("SubHeader", 0L, cmbsales1.Text, 0.0));
                pList.Add(new AmisysItem("strIds1", 0L, str, 0.0));
                pList.Add(new AmisysItem("DMFactor", 0L, str3, 0.0));
                viewer.ParameterList = pList;
                viewer.Show();
            }
        }

        /// <summary>
        /// Same selection and address handling as Print_JobOut, but opens JobOutUnstichedList1.Rpt
        /// with only the address flag and the id list as parameters.
        /// </summary>
        public void Print_JobOutList()
        {
            int count = this.dataGridView1.Rows.Count - 1;
            int index = 0;
            long[] CurInvoiceArray = new long[Math.Max(count, 0)];
            List<long> list = new List<long>();
            string str = "";
            long[] num3 = new long[Math.Max(count, 0)];
            for (int i = 0; i < count; i++)
            {
                long num4 = 0L;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    if (this.dataGridView1.Rows[i].Visible)
                    {
                        num4 = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        str = str + num4.ToString() + ",";
                        CurInvoiceArray[index] = num4;
                        index++;
                    }
                }
            }
            if (index == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                string str2 = "N";
                if (this.OptWithAddress.Checked)
                {
                    str2 = "Y";
                }
                else if (this.optWithoutAdd.Checked)
                {
                    str2 = "N";
                }
                num3[0] = 1L;
                rptViewer viewer = new rptViewer();
                viewer.ReportName = "JobOutUnstichedList1.Rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!this.chkPrintPreview.Checked)
                {
                    viewer.DirectPrint = "T";
                }
               
                List<AmisysItem> pList = new List<AmisysItem>();

                pList.Add(new AmisysItem("HeaderVisible", 0L, str2, 0.0));
                pList.Add(new AmisysItem("strIds1", 0L, str, 0.0));
        
                viewer.ParameterList = pList;
                viewer.Show();
            }
        }

        /// <summary>
        /// Opens the costing dialog modally for the current row, passing the column 5 value (the
        /// record's InvNo) as GvId. If that cell is empty, GvId keeps its previous value, and
        /// because GvId is a field, the next activation may then refresh the grid.
        /// </summary>
        private void btnCosting_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                if (this.dataGridView1[5, dgr.Index].Value != null && this.dataGridView1[5, dgr.Index].Value.ToString() != "")
                    this.GvId = Convert.ToInt64(this.dataGridView1[5, dgr.Index].Value.ToString());

                frmJobworkCostingZENVOBEX obj = new frmJobworkCostingZENVOBEX();
                obj.GvId = GvId;
                obj.ShowDialog();
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Ticking last-year records forces MONTHWISE, and the grid is reloaded with the new flag
        /// once setup has finished.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkshowLastyer.Checked)
            {
                this.amPeriod.Period = "MONTHWISE";
            }
            if (this.FilterFlag == "T")
            {
                this.Fill_InvoiceGridView();
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections, and replaces
        /// Program.frmZJobworkOutList with a new instance, since a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmJobworkOutUnstichedListBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutList = new frmJobworkOutUnstichedListBELSAREX();
        }

        private void btnAddNewProcess_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmJobworkOutUnstichedNewBELSAREX in "New" mode with OthersFlag "T", prefilled
        /// through Fill_InvNo from the current row's id. Setting GvId makes the next activation
        /// refresh the grid.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = this.dataGridView1.Rows.Count;
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                this.GvId = Convert.ToInt64(this.dataGridView1[2, this.intRow].Value.ToString());
                string str = this.dataGridView1[3, this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + str);
                frmJobworkOutUnstichedNewBELSAREX belsarex = new frmJobworkOutUnstichedNewBELSAREX();
                belsarex.SaveFlag = "New";
                belsarex.Flag = "N";
                belsarex.MdiParent = this.MdiParent;
                // The form is shown before OthersFlag is set and before Fill_InvNo runs, so
                // anything the form does while it is first shown runs without that flag.
                belsarex.Show();
                belsarex.OthersFlag ="T";
                belsarex.Fill_InvNo(this.GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens the extra-item dialog modally in "Edit" mode for the current row's id, then
        /// reloads the grid with the current filter once the dialog closes.
        /// </summary>
        private void btnPhotoExpense_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = this.dataGridView1.CurrentRow;
                intRow = dgr.Index;
                if (this.dataGridView1[2, intRow].Value == null)
                {
                    return;
                }
                GvId = Convert.ToInt64(this.dataGridView1[2, dgr.Index].Value.ToString());
                frmExtraItem obj = new frmExtraItem();              
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(this.GvId.ToString());
                // ShowDialog blocks until the dialog closes, so the reload that follows sees any
                // changes it saved.
                obj.ShowDialog();
                Fill_InvoiceGridView();

            }
            catch (Exception exception1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void chkMainProcess_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkMainProcess_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the current row's main-process flag as "T" or "F" from chkMainProcess. When the
        /// box is ticked, Check_MainJobIn is first asked about the column 5 number under the "JO"
        /// suffix; if it returns true the update is refused and the box is unticked. Empty cells
        /// leave the number or id at 0.
        /// </summary>
        private void btnisMain_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgr = new DataGridViewRow();
            dgr = this.dataGridView1.CurrentRow;
            this.intRow = dgr.Index;
            long oJobNum = 0L, oJobId = 0L;
            // Column 5 supplies the number used for the check, and column 2 the id used for the
            // update.
            if (this.dataGridView1[5, dgr.Index].Value != null && this.dataGridView1[5, dgr.Index].Value.ToString() != "")
                oJobNum = Convert.ToInt64(dataGridView1[5, dgr.Index].Value.ToString());
            if (this.dataGridView1[2, dgr.Index].Value != null && this.dataGridView1[2, dgr.Index].Value.ToString() != "")
                oJobId = Convert.ToInt64(this.dataGridView1[2, dgr.Index].Value.ToString());
            if (chkMainProcess.Checked == true)
            {
                if(ObjJobworkDL.Check_MainJobIn(oJobNum.ToString(),"JO",0))
                {
                    MessageBox.Show("Main Process Not Allowed", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chkMainProcess.Checked = false;
                    return;
                }
            }
            // Unticked means "F" with a not-main message, and ticked means "T" with a main
            // message.
            string oIsMain = "F";
            string oMsg = " Update SuccessFully...This is not Main Process";
            if (chkMainProcess.Checked == true)
            {
                oIsMain = "T";
                oMsg = " Update SuccessFully...This is  Main Process";
            }

            
            
            // The update result is not checked, so the success message that follows is shown
            // whatever the call returned, and the grid is not reloaded here.
            ObjJobworkDL.Update_IsMainProcess( oJobId , oIsMain);
           
            MessageBox.Show(oMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

          
           
        }

        
    }
}
