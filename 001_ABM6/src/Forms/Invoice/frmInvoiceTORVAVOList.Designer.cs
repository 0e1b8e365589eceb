// No piece of frmInvoiceTORVAVOList holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceTORVAVOList
    {
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNix alstFilter;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.ObbeNix alstagent;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtTransport;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.alstFilter = new ObbeNix.ObbeNix();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstagent = new ObbeNix.ObbeNix();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(10, 10);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged_1);
            this.Controls.Add(this.CmbUser);
            // alstFilter
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.Location = new System.Drawing.Point(208, 10);
            this.alstFilter.Size = new System.Drawing.Size(190, 22);
            this.alstFilter.SelText = "";
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.Controls.Add(this.alstFilter);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(406, 10);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.Controls.Add(this.alstHaste);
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
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.Controls.Add(this.chkSelectAll);
            // chkWithPymtDays
            this.chkWithPymtDays.Name = "chkWithPymtDays";
            this.chkWithPymtDays.Location = new System.Drawing.Point(208, 36);
            this.chkWithPymtDays.Size = new System.Drawing.Size(190, 22);
            this.chkWithPymtDays.Text = "WithPymtDays";
            this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
            this.Controls.Add(this.chkWithPymtDays);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(406, 36);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "showLastyer";
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            this.Controls.Add(this.chkshowLastyer);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(604, 36);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPrintList);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(802, 36);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            this.Controls.Add(this.gbWork);
            // txtAgnetCommPer
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Location = new System.Drawing.Point(1000, 36);
            this.txtAgnetCommPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            this.Controls.Add(this.txtAgnetCommPer);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(10, 62);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(208, 62);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(406, 62);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.Controls.Add(this.txtCity);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(604, 62);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(802, 62);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.Controls.Add(this.txtSerch);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(1000, 62);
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
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceTORVAVOList
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceTORVAVOList";
            this.Text = "Invoice";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceTORVAVOList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceTORVAVOList_KeyPress);
            this.ResumeLayout(false);
        }
    }
}
