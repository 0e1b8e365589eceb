// No piece of frmInvoiceTORVAVOList holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly inside gbWork, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceTORVAVOList
    {
        private System.Windows.Forms.GroupBox gbWork;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnSendSMS;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.Button btnManualClear;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbyesno = new System.Windows.Forms.ComboBox();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.btnRCVD = new System.Windows.Forms.Button();
            this.btnSendSMS = new System.Windows.Forms.Button();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.BtnUpAComm = new System.Windows.Forms.Button();
            this.btnGenerateComm = new System.Windows.Forms.Button();
            this.btnManualClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(10, 16);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            this.gbWork.Controls.Add(this.amPeriod);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(208, 16);
            this.alstFilter.Size = new System.Drawing.Size(190, 22);
            this.alstFilter.SelText = "";
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.gbWork.Controls.Add(this.alstFilter);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(406, 16);
            this.alstagent.Size = new System.Drawing.Size(190, 22);
            this.alstagent.SelText = "";
            this.alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstagent_ShowList);
            this.alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstagent_SelIndexChanged);
            this.gbWork.Controls.Add(this.alstagent);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(604, 16);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstHaste_ShowList);
            this.alstHaste.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstHaste_SelIndexChanged);
            this.gbWork.Controls.Add(this.alstHaste);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(802, 16);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            this.gbWork.Controls.Add(this.CmbUser);
            // cmbSales
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Location = new System.Drawing.Point(10, 42);
            this.cmbSales.Size = new System.Drawing.Size(190, 22);
            this.cmbSales.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbSales);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(208, 42);
            this.cmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbPaidType);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(406, 42);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbCashCredit);
            // cmbyesno
            this.cmbyesno.Name = "cmbyesno";
            this.cmbyesno.Location = new System.Drawing.Point(604, 42);
            this.cmbyesno.Size = new System.Drawing.Size(190, 22);
            this.cmbyesno.SelectedIndexChanged += new System.EventHandler(this.cmbyesno_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbyesno);
            // cmbInvoiceType
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(802, 42);
            this.cmbInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbInvoiceType);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(10, 68);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            this.gbWork.Controls.Add(this.txtInvoiceNo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(208, 68);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.gbWork.Controls.Add(this.txtCity);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(406, 68);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.gbWork.Controls.Add(this.txtTransport);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(604, 68);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.gbWork.Controls.Add(this.txtAmountFrom);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(802, 68);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.gbWork.Controls.Add(this.txtAmountTo);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(10, 94);
            this.txtPaymentDays.Size = new System.Drawing.Size(190, 22);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.gbWork.Controls.Add(this.txtPaymentDays);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(208, 94);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.gbWork.Controls.Add(this.txtSerch);
            // txtAgnetCommPer
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Location = new System.Drawing.Point(406, 94);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            this.gbWork.Controls.Add(this.txtAgnetCommPer);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(604, 94);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.gbWork.Controls.Add(this.chkSelectAll);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(802, 94);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "With Pymt Days";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.gbWork.Controls.Add(this.chkWithPymtDays);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(10, 120);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "Last Year";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.gbWork.Controls.Add(this.chkshowLastyer);
            // chkShowreference
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Location = new System.Drawing.Point(208, 120);
            this.chkShowreference.Size = new System.Drawing.Size(190, 22);
            this.chkShowreference.Text = "Show Reference";
            this.chkShowreference.CheckedChanged += new System.EventHandler(this.chkShowreference_CheckedChanged);
            this.gbWork.Controls.Add(this.chkShowreference);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(406, 120);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.gbWork.Controls.Add(this.chkPrintPreview);
            // OptWithAddress
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Location = new System.Drawing.Point(604, 120);
            this.OptWithAddress.Size = new System.Drawing.Size(190, 22);
            this.OptWithAddress.Text = "With Address";
            this.gbWork.Controls.Add(this.OptWithAddress);
            // optWithoutAdd
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Location = new System.Drawing.Point(802, 120);
            this.optWithoutAdd.Size = new System.Drawing.Size(190, 22);
            this.optWithoutAdd.Text = "Without Address";
            this.gbWork.Controls.Add(this.optWithoutAdd);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(10, 146);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbPrintList);
            // cmbsendSMS
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Location = new System.Drawing.Point(208, 146);
            this.cmbsendSMS.Size = new System.Drawing.Size(190, 22);
            this.cmbsendSMS.SelectedIndexChanged += new System.EventHandler(this.cmbsendSMS_SelectedIndexChanged);
            this.gbWork.Controls.Add(this.cmbsendSMS);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 176);
            this.dataGridView1.Size = new System.Drawing.Size(990, 384);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.gbWork.Controls.Add(this.dataGridView1);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(10, 570);
            this.btnFilter.Size = new System.Drawing.Size(95, 25);
            this.btnFilter.Text = "&Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.gbWork.Controls.Add(this.btnFilter);
            // btnView
            this.btnView.Name = "btnView";
            this.btnView.Location = new System.Drawing.Point(109, 570);
            this.btnView.Size = new System.Drawing.Size(95, 25);
            this.btnView.Text = "&View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.gbWork.Controls.Add(this.btnView);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(208, 570);
            this.btnEdit.Size = new System.Drawing.Size(95, 25);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.gbWork.Controls.Add(this.btnEdit);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(307, 570);
            this.btnDelete.Size = new System.Drawing.Size(95, 25);
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.gbWork.Controls.Add(this.btnDelete);
            // btnPrintNew
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Location = new System.Drawing.Point(406, 570);
            this.btnPrintNew.Size = new System.Drawing.Size(95, 25);
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            this.gbWork.Controls.Add(this.btnPrintNew);
            // btnUpdateLRNo
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Location = new System.Drawing.Point(505, 570);
            this.btnUpdateLRNo.Size = new System.Drawing.Size(95, 25);
            this.btnUpdateLRNo.Text = "Update LRNo";
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            this.gbWork.Controls.Add(this.btnUpdateLRNo);
            // btnRCVD
            this.btnRCVD.Name = "btnRCVD";
            this.btnRCVD.Location = new System.Drawing.Point(604, 570);
            this.btnRCVD.Size = new System.Drawing.Size(95, 25);
            this.btnRCVD.Text = "Rcvd";
            this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
            this.gbWork.Controls.Add(this.btnRCVD);
            // btnSendSMS
            this.btnSendSMS.Name = "btnSendSMS";
            this.btnSendSMS.Location = new System.Drawing.Point(703, 570);
            this.btnSendSMS.Size = new System.Drawing.Size(95, 25);
            this.btnSendSMS.Text = "Send SMS";
            this.btnSendSMS.Click += new System.EventHandler(this.btnSendSMS_Click);
            this.gbWork.Controls.Add(this.btnSendSMS);
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(802, 570);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(95, 25);
            this.btnSMSSeviceNew.Text = "SMS";
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            this.gbWork.Controls.Add(this.btnSMSSeviceNew);
            // BtnUpAComm
            this.BtnUpAComm.Name = "BtnUpAComm";
            this.BtnUpAComm.Location = new System.Drawing.Point(901, 570);
            this.BtnUpAComm.Size = new System.Drawing.Size(95, 25);
            this.BtnUpAComm.Text = "Update Comm";
            this.BtnUpAComm.Click += new System.EventHandler(this.BtnUpAComm_Click);
            this.BtnUpAComm.MouseHover += new System.EventHandler(this.BtnUpAComm_MouseHover);
            this.gbWork.Controls.Add(this.BtnUpAComm);
            // btnGenerateComm
            this.btnGenerateComm.Name = "btnGenerateComm";
            this.btnGenerateComm.Location = new System.Drawing.Point(10, 598);
            this.btnGenerateComm.Size = new System.Drawing.Size(95, 25);
            this.btnGenerateComm.Text = "Generate Comm";
            this.btnGenerateComm.Click += new System.EventHandler(this.btnGenerateComm_Click);
            this.gbWork.Controls.Add(this.btnGenerateComm);
            // btnManualClear
            this.btnManualClear.Name = "btnManualClear";
            this.btnManualClear.Location = new System.Drawing.Point(109, 598);
            this.btnManualClear.Size = new System.Drawing.Size(95, 25);
            this.btnManualClear.Text = "Manual Clear";
            this.btnManualClear.Click += new System.EventHandler(this.btnManualClear_Click);
            this.gbWork.Controls.Add(this.btnManualClear);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(208, 598);
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.gbWork.Controls.Add(this.btnCancel);
            // frmInvoiceTORVAVOList
            this.ClientSize = new System.Drawing.Size(1010, 690);
            this.Controls.Add(this.gbWork);
            this.KeyPreview = true;
            this.Name = "frmInvoiceTORVAVOList";
            this.Text = "Invoice List";
            this.Load += new System.EventHandler(this.frmInvoiceTORVAVOList_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceTORVAVOList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceTORVAVOList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceTORVAVOList_KeyPress);
            this.gbWork.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
