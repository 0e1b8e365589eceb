// No piece of frmInvoiceMATList holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceMATList
    {
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNix alstFilter;
        private ObbeNix.ObbeNix alstagent;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkShowreference;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtTransport;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNix();
            this.alstagent = new ObbeNix.ObbeNix();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkShowreference = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // ChkWithAddress
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Location = new System.Drawing.Point(10, 10);
            this.ChkWithAddress.Size = new System.Drawing.Size(190, 22);
            this.ChkWithAddress.Text = "ChkWithAddress";
            this.Controls.Add(this.ChkWithAddress);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(208, 10);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            this.Controls.Add(this.CmbUser);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(406, 10);
            this.alstFilter.Size = new System.Drawing.Size(190, 22);
            this.alstFilter.SelText = "";
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.Controls.Add(this.alstFilter);
            // alstagent
            this.alstagent.Name = "alstagent";
            this.alstagent.Location = new System.Drawing.Point(604, 10);
            this.alstagent.Size = new System.Drawing.Size(190, 22);
            this.alstagent.SelText = "";
            this.Controls.Add(this.alstagent);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(802, 10);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.Controls.Add(this.amPeriod);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(1000, 10);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(10, 36);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "SelectAll";
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.Controls.Add(this.chkSelectAll);
            // chkShowreference
            this.chkShowreference.Name = "chkShowreference";
            this.chkShowreference.Location = new System.Drawing.Point(208, 36);
            this.chkShowreference.Size = new System.Drawing.Size(190, 22);
            this.chkShowreference.Text = "Showreference";
            this.chkShowreference.CheckedChanged += new System.EventHandler(this.chkShowreference_CheckedChanged);
            this.Controls.Add(this.chkShowreference);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(406, 36);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "WithPymtDays";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Controls.Add(this.chkWithPymtDays);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(604, 36);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "showLastyer";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.Controls.Add(this.chkshowLastyer);
            // chkwithRate
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Location = new System.Drawing.Point(802, 36);
            this.chkwithRate.Size = new System.Drawing.Size(190, 22);
            this.chkwithRate.Text = "withRate";
            this.Controls.Add(this.chkwithRate);
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(1000, 36);
            this.cmbFilter.Size = new System.Drawing.Size(190, 22);
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            this.Controls.Add(this.cmbFilter);
            // cmbInvoiceType
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Location = new System.Drawing.Point(10, 62);
            this.cmbInvoiceType.Size = new System.Drawing.Size(190, 22);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.Controls.Add(this.cmbInvoiceType);
            // cmbPaidType
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Location = new System.Drawing.Point(208, 62);
            this.cmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            this.Controls.Add(this.cmbPaidType);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(406, 62);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.Controls.Add(this.cmbPrintList);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(604, 62);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            this.Controls.Add(this.gbWork);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(802, 62);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(1000, 62);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(10, 88);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.Controls.Add(this.txtCity);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(208, 88);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSerch_KeyPress);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.Controls.Add(this.txtSerch);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(406, 88);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 128);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceMATList
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceMATList";
            this.Text = "Invoice";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceMATList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceMATList_KeyPress);
            this.ResumeLayout(false);
        }
    }
}
