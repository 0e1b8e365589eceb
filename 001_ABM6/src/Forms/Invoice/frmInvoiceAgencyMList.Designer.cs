// No piece of frmInvoiceAgencyMList holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceAgencyMList
    {
        private System.Windows.Forms.ComboBox CmbPaidType;
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtSuppCity;
        private System.Windows.Forms.TextBox txtTransport;

        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnDelete;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CmbPaidType = new System.Windows.Forms.ComboBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.cmbDate = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.txtSuppCity = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // CmbPaidType
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.Location = new System.Drawing.Point(10, 10);
            this.CmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.CmbPaidType.SelectedIndexChanged += new System.EventHandler(this.CmbPaidType_SelectedIndexChanged);
            this.Controls.Add(this.CmbPaidType);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(208, 10);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            this.Controls.Add(this.CmbUser);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(406, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.Controls.Add(this.alstAgent);
            // alstCustParty
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.Location = new System.Drawing.Point(604, 10);
            this.alstCustParty.Size = new System.Drawing.Size(190, 22);
            this.alstCustParty.SelText = "";
            this.Controls.Add(this.alstCustParty);
            // alstCustomer
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(802, 10);
            this.alstCustomer.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer.SelText = "";
            this.Controls.Add(this.alstCustomer);
            // alstSupplier1
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.Location = new System.Drawing.Point(1000, 10);
            this.alstSupplier1.Size = new System.Drawing.Size(190, 22);
            this.alstSupplier1.SelText = "";
            this.Controls.Add(this.alstSupplier1);
            // alstSupplierParty
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.Location = new System.Drawing.Point(10, 36);
            this.alstSupplierParty.Size = new System.Drawing.Size(190, 22);
            this.alstSupplierParty.SelText = "";
            this.Controls.Add(this.alstSupplierParty);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(208, 36);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.Controls.Add(this.amPeriod);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(406, 36);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(604, 36);
            this.btnFilter.Size = new System.Drawing.Size(190, 22);
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.Controls.Add(this.btnFilter);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(802, 36);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "SelectAll";
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.Controls.Add(this.chkSelectAll);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(1000, 36);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "WithPymtDays";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Controls.Add(this.chkWithPymtDays);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(10, 62);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "showLastyer";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.Controls.Add(this.chkshowLastyer);
            // cmbComm
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Location = new System.Drawing.Point(208, 62);
            this.cmbComm.Size = new System.Drawing.Size(190, 22);
            this.cmbComm.SelectedIndexChanged += new System.EventHandler(this.cmbComm_SelectedIndexChanged);
            this.Controls.Add(this.cmbComm);
            // cmbDate
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Location = new System.Drawing.Point(406, 62);
            this.cmbDate.Size = new System.Drawing.Size(190, 22);
            this.cmbDate.SelectedIndexChanged += new System.EventHandler(this.cmbDate_SelectedIndexChanged);
            this.Controls.Add(this.cmbDate);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(604, 62);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.Controls.Add(this.cmbPrintList);
            // cmbStation
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Location = new System.Drawing.Point(802, 62);
            this.cmbStation.Size = new System.Drawing.Size(190, 22);
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            this.Controls.Add(this.cmbStation);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(1000, 62);
            this.dtpDueDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpDueDate);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 88);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // rbtnWithAdd
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Location = new System.Drawing.Point(208, 88);
            this.rbtnWithAdd.Size = new System.Drawing.Size(190, 22);
            this.rbtnWithAdd.Text = "tnWithAdd";
            this.Controls.Add(this.rbtnWithAdd);
            // rbtnWithoutAdd
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(406, 88);
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(190, 22);
            this.rbtnWithoutAdd.Text = "tnWithoutAdd";
            this.Controls.Add(this.rbtnWithoutAdd);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(604, 88);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(802, 88);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(1000, 88);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.Controls.Add(this.txtCity);
            // txtCustRefNo
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Location = new System.Drawing.Point(10, 114);
            this.txtCustRefNo.Size = new System.Drawing.Size(190, 22);
            this.txtCustRefNo.TextChanged += new System.EventHandler(this.txtCustRefNo_TextChanged);
            this.Controls.Add(this.txtCustRefNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(208, 114);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(406, 114);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtLrNo);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(604, 114);
            this.txtPaymentDays.Size = new System.Drawing.Size(190, 22);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.Controls.Add(this.txtPaymentDays);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(802, 114);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.Controls.Add(this.txtSerch);
            // txtSuppCity
            this.txtSuppCity.Name = "txtSuppCity";
            this.txtSuppCity.Location = new System.Drawing.Point(1000, 114);
            this.txtSuppCity.Size = new System.Drawing.Size(190, 22);
            this.txtSuppCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSuppCity_KeyDown);
            this.txtSuppCity.TextChanged += new System.EventHandler(this.txtSuppCity_TextChanged);
            this.Controls.Add(this.txtSuppCity);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(10, 140);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(10, 420);
            this.btnEdit.Size = new System.Drawing.Size(190, 22);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            // btnView
            this.btnView.Name = "btnView";
            this.btnView.Location = new System.Drawing.Point(208, 420);
            this.btnView.Size = new System.Drawing.Size(190, 22);
            this.btnView.Text = "View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.Controls.Add(this.btnView);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(406, 420);
            this.btnDelete.Size = new System.Drawing.Size(190, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 180);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceAgencyMList
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceAgencyMList";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceAgencyMList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceAgencyMList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceAgencyMList_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceAgencyMList_Load);
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstSupplierParty.ShowList += this.alstSupplierParty_ShowList;
            this.alstSupplier1.ShowList += this.alstSupplier1_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstSupplier1.SelIndexChanged += this.alstSupplier1_SelIndexChanged;
            this.alstSupplierParty.SelIndexChanged += this.alstSupplierParty_SelIndexChanged;
            this.alstCustParty.SelIndexChanged += this.alstCustParty_SelIndexChanged;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.ResumeLayout(false);
        }
    }
}
