// No piece of frmSalesReturnNewVALRALIN declares the controls and fields its code uses, nor holds
// InitializeComponent: they are declared here as in frmSalesReturnNew (the sales return of the same
// family, whose grid layout "SalesReturnNew" this screen shares), and the controls laid out plainly
// as frmNewInvoice.Designer.cs, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNewVALRALIN
    {
        private System.Windows.Forms.DataGridView DataGridView2;
        public int GrpId;
        public long GvId;
        public int IntRow;
        public long ItemId;
        private string LogMessage;
        public string Originaldup;
        public string[] ReportNameInvoice;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNix alstTrasport;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.GroupBox gbWork;
        public string[] itemType;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtRecAmt;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.ComboBox cmbGodwon;
        private System.Windows.Forms.TextBox txtBox;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.TextBox txtRollNo;

        /// <summary>
        /// Columns of the "SalesReturnNew" grid that ReversSetChargesPerc fills on a charges row:
        /// the same positions frmSalesReturnNew writes the operator, account, rate / formula and
        /// caption to.
        /// </summary>
        private enum GridV
        {
            ItemName = 2,
            AddRt = 5,
            SetOpCode = 31,
            SetFormula = 34
        }

        private void InitializeComponent()
        {
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.cmbGodwon = new System.Windows.Forms.ComboBox();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.txtMeterQty = new System.Windows.Forms.TextBox();
            this.txtRollNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView2
            // 
            this.DataGridView2.Location = new System.Drawing.Point(10, 400);
            this.DataGridView2.Size = new System.Drawing.Size(900, 200);
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.TabIndex = 0;
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(10, 10);
            this.alstAgent.Size = new System.Drawing.Size(130, 24);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.TabIndex = 1;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(150, 10);
            this.alstCustomer.Size = new System.Drawing.Size(130, 24);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.TabIndex = 2;
            // 
            // alstHaste
            // 
            this.alstHaste.Location = new System.Drawing.Point(290, 10);
            this.alstHaste.Size = new System.Drawing.Size(130, 24);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.TabIndex = 3;
            // 
            // alstItem
            // 
            this.alstItem.Location = new System.Drawing.Point(430, 10);
            this.alstItem.Size = new System.Drawing.Size(130, 24);
            this.alstItem.Name = "alstItem";
            this.alstItem.TabIndex = 4;
            // 
            // alstTrasport
            // 
            this.alstTrasport.Location = new System.Drawing.Point(570, 10);
            this.alstTrasport.Size = new System.Drawing.Size(130, 24);
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(710, 10);
            this.btnAdd.Size = new System.Drawing.Size(130, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(850, 10);
            this.btnCancel.Size = new System.Drawing.Size(130, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TabIndex = 7;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.Location = new System.Drawing.Point(10, 40);
            this.chkPrintPreview.Size = new System.Drawing.Size(130, 24);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Text = "PrintPreview";
            this.chkPrintPreview.TabIndex = 8;
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.Location = new System.Drawing.Point(150, 40);
            this.cmbCashCredit.Size = new System.Drawing.Size(130, 24);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.TabIndex = 9;
            // 
            // cmbGroup
            // 
            this.cmbGroup.Location = new System.Drawing.Point(290, 40);
            this.cmbGroup.Size = new System.Drawing.Size(130, 24);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.TabIndex = 10;
            // 
            // cmbSales
            // 
            this.cmbSales.Location = new System.Drawing.Point(430, 40);
            this.cmbSales.Size = new System.Drawing.Size(130, 24);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.TabIndex = 11;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Location = new System.Drawing.Point(10, 610);
            this.dataGridView1.Size = new System.Drawing.Size(900, 200);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 12;
            // 
            // dtpChallanDate
            // 
            this.dtpChallanDate.Location = new System.Drawing.Point(570, 40);
            this.dtpChallanDate.Size = new System.Drawing.Size(130, 24);
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChallanDate.TabIndex = 13;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(710, 40);
            this.dtpDate.Size = new System.Drawing.Size(130, 24);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.TabIndex = 14;
            // 
            // dtpLrDate
            // 
            this.dtpLrDate.Location = new System.Drawing.Point(850, 40);
            this.dtpLrDate.Size = new System.Drawing.Size(130, 24);
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLrDate.CustomFormat = "dd/MM/yyyy";
            this.dtpLrDate.TabIndex = 15;
            // 
            // gbWork
            // 
            this.gbWork.Location = new System.Drawing.Point(10, 70);
            this.gbWork.Size = new System.Drawing.Size(130, 24);
            this.gbWork.Name = "gbWork";
            this.gbWork.TabIndex = 16;
            // 
            // txtBaleNo
            // 
            this.txtBaleNo.Location = new System.Drawing.Point(150, 70);
            this.txtBaleNo.Size = new System.Drawing.Size(130, 24);
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.TabIndex = 17;
            // 
            // txtChallanNo
            // 
            this.txtChallanNo.Location = new System.Drawing.Point(290, 70);
            this.txtChallanNo.Size = new System.Drawing.Size(130, 24);
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.TabIndex = 18;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(430, 70);
            this.txtCity.Size = new System.Drawing.Size(130, 24);
            this.txtCity.Name = "txtCity";
            this.txtCity.TabIndex = 19;
            // 
            // txtDeliveryAt
            // 
            this.txtDeliveryAt.Location = new System.Drawing.Point(570, 70);
            this.txtDeliveryAt.Size = new System.Drawing.Size(130, 24);
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.TabIndex = 20;
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(710, 70);
            this.txtInvNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.TabIndex = 21;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(850, 70);
            this.txtLrNo.Size = new System.Drawing.Size(130, 24);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.TabIndex = 22;
            // 
            // txtP
            // 
            this.txtP.Location = new System.Drawing.Point(10, 100);
            this.txtP.Size = new System.Drawing.Size(130, 24);
            this.txtP.Name = "txtP";
            this.txtP.TabIndex = 23;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(150, 100);
            this.txtPrefix.Size = new System.Drawing.Size(130, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.TabIndex = 24;
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(290, 100);
            this.txtRate.Size = new System.Drawing.Size(130, 24);
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 25;
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Location = new System.Drawing.Point(430, 100);
            this.txtRecAmt.Size = new System.Drawing.Size(130, 24);
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.TabIndex = 26;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(570, 100);
            this.txtRemarks.Size = new System.Drawing.Size(130, 24);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 27;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(710, 100);
            this.txtSuffix.Size = new System.Drawing.Size(130, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.TabIndex = 28;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(850, 100);
            this.txtTotal.Size = new System.Drawing.Size(130, 24);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.TabIndex = 29;
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(10, 130);
            this.txtTransport.Size = new System.Drawing.Size(130, 24);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.TabIndex = 30;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(150, 130);
            this.txtid.Size = new System.Drawing.Size(130, 24);
            this.txtid.Name = "txtid";
            this.txtid.TabIndex = 31;
            // 
            // cmbGodwon
            // 
            this.cmbGodwon.Location = new System.Drawing.Point(290, 130);
            this.cmbGodwon.Size = new System.Drawing.Size(130, 24);
            this.cmbGodwon.Name = "cmbGodwon";
            this.cmbGodwon.TabIndex = 32;
            // 
            // txtBox
            // 
            this.txtBox.Location = new System.Drawing.Point(430, 130);
            this.txtBox.Size = new System.Drawing.Size(130, 24);
            this.txtBox.Name = "txtBox";
            this.txtBox.TabIndex = 33;
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(570, 130);
            this.txtCategory.Size = new System.Drawing.Size(130, 24);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.TabIndex = 34;
            // 
            // txtMeterQty
            // 
            this.txtMeterQty.Location = new System.Drawing.Point(710, 130);
            this.txtMeterQty.Size = new System.Drawing.Size(130, 24);
            this.txtMeterQty.Name = "txtMeterQty";
            this.txtMeterQty.TabIndex = 35;
            // 
            // txtRollNo
            // 
            this.txtRollNo.Location = new System.Drawing.Point(850, 130);
            this.txtRollNo.Size = new System.Drawing.Size(130, 24);
            this.txtRollNo.Name = "txtRollNo";
            this.txtRollNo.TabIndex = 36;
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(10, 160);
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 24);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.TabIndex = 37;
            this.Load += this.frmSalesReturnNewVALRALIN_Load;
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstTrasport.ShowList += this.alstTrasport_ShowList;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.txtInvNo.TextChanged += this.txtInvNo_TextChanged;
            this.dataGridView1.CurrentCellChanged += this.dataGridView1_CurrentCellChanged;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.alstTrasport.Load += this.alstTrasport_Load;
            this.txtChallanNo.TextChanged += this.txtChallanNo_TextChanged;
            this.dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;
            this.dataGridView1.UserDeletingRow += this.dataGridView1_UserDeletingRow;
            this.dataGridView1.UserDeletedRow += this.dataGridView1_UserDeletedRow;
            this.Activated += this.frmSalesReturnNewVALRALIN_Activated;
            this.txtMeterQty.KeyPress += this.txtMeterQty_KeyPress;
            this.txtRate.KeyPress += this.txtRate_KeyPress;
            this.alstCustomer.Load += this.alstCustomer_Load;
            this.alstAgent.Load += this.alstAgent_Load;
            this.gbWork.Enter += this.gbWork_Enter;
            this.dataGridView1.CellContentClick += this.dataGridView1_CellContentClick;
            this.txtMeterQty.Enter += this.txtMeterQty_Enter;
            this.txtRate.Enter += this.txtRate_Enter;
            this.txtChallanNo.Enter += this.txtChallanNo_Enter;
            this.txtLrNo.Enter += this.txtLrNo_Enter;
            this.btnAdd.Leave += this.btnAdd_Leave;
            this.cmbGroup.KeyPress += this.cmbGroup_KeyPress;
            this.KeyPress += this.frmSalesReturnNewVALRALIN_KeyPress;
            this.alstCustomer.KeyPress += this.alstCustomer_KeyPress;
            this.cmbGroup.SelectedIndexChanged += this.cmbGroup_SelectedIndexChanged;
            this.txtMeterQty.TextChanged += this.txtMeterQty_TextChanged;
            this.alstItem.Load += this.alstItem_Load;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.txtDeliveryAt.TextChanged += this.txtDeliveryAt_TextChanged;
            this.dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            this.cmbGroup.Enter += this.cmbGroup_Enter;
            this.txtTransport.KeyDown += this.txtTransport_KeyDown;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.alstHaste.ShowList += this.alstHaste_ShowList;
            this.KeyDown += this.frmSalesReturnNewVALRALIN_KeyDown;
            this.cmbSales.SelectedIndexChanged += this.cmbSales_SelectedIndexChanged;
            this.txtDeliveryAt.KeyDown += this.txtDeliveryAt_KeyDown;
            this.alstHaste.Load += this.alstHaste_Load;
            this.txtRemarks.KeyDown += this.txtRemarks_KeyDown;
            this.DataGridView2.CellEnter += this.DataGridView2_CellEnter;
            this.DataGridView2.CellValueChanged += this.DataGridView2_CellValueChanged;
            this.txtTotal.TextChanged += this.txtTotal_TextChanged;
            this.txtP.TextChanged += this.txtP_TextChanged;
            this.txtRecAmt.TextChanged += this.txtRecAmt_TextChanged;
            this.dataGridView1.EditingControlShowing += this.dataGridView1_EditingControlShowing;
            this.DataGridView2.CellClick += this.DataGridView2_CellClick;
            this.txtInvNo.KeyPress += this.txtInvNo_KeyPress;
            this.txtCategory.KeyDown += this.txtCategory_KeyDown;
            this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
            this.FormClosed += this.frmSalesReturnNewVALRALIN_FormClosed;
            // 
            // frmSalesReturnNewVALRALIN
            // 
            this.ClientSize = new System.Drawing.Size(1000, 900);
            this.Controls.Add(this.DataGridView2);
            this.Controls.Add(this.alstAgent);
            this.Controls.Add(this.alstCustomer);
            this.Controls.Add(this.alstHaste);
            this.Controls.Add(this.alstItem);
            this.Controls.Add(this.alstTrasport);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkPrintPreview);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dtpChallanDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.dtpLrDate);
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.txtBaleNo);
            this.Controls.Add(this.txtChallanNo);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtDeliveryAt);
            this.Controls.Add(this.txtInvNo);
            this.Controls.Add(this.txtLrNo);
            this.Controls.Add(this.txtP);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.txtRecAmt);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtTransport);
            this.Controls.Add(this.txtid);
            this.Controls.Add(this.cmbGodwon);
            this.Controls.Add(this.txtBox);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.txtMeterQty);
            this.Controls.Add(this.txtRollNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnNewVALRALIN";
            this.Text = "Sales Return New VALRALIN";
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
