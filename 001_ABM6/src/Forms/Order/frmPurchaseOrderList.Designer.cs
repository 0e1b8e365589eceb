namespace ABM_6.Forms.Order
{
    partial class frmPurchaseOrderList
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        protected System.Windows.Forms.DateTimePicker dtpFrom;
        protected System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Button btnShow;
        protected System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnShow = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Purchase Order List";
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Size = new System.Drawing.Size(1020, 25);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(0, 25);
            this.gbMain.Size = new System.Drawing.Size(1020, 660);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "From";
            this.lblFrom.Location = new System.Drawing.Point(10, 20);
            this.lblFrom.Size = new System.Drawing.Size(40, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.CustomFormat = "dd/MM/yyyy";
            this.dtpFrom.Location = new System.Drawing.Point(55, 18);
            this.dtpFrom.Size = new System.Drawing.Size(110, 21);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To";
            this.lblTo.Location = new System.Drawing.Point(175, 20);
            this.lblTo.Size = new System.Drawing.Size(30, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.CustomFormat = "dd/MM/yyyy";
            this.dtpTo.Location = new System.Drawing.Point(210, 18);
            this.dtpTo.Size = new System.Drawing.Size(110, 21);
            this.btnShow.Name = "btnShow";
            this.btnShow.Text = "&Show";
            this.btnShow.Location = new System.Drawing.Point(330, 16);
            this.btnShow.Size = new System.Drawing.Size(80, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 50);
            this.dataGridView1.Size = new System.Drawing.Size(990, 540);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Columns.Add("IM_Id", "Id");
            this.dataGridView1.Columns.Add("IM_Date", "Date");
            this.dataGridView1.Columns.Add("IM_InvoiceNo", "Entry No");
            this.dataGridView1.Columns.Add("IM_OrderNo", "Order No");
            this.dataGridView1.Columns.Add("IM_CustRefNo", "Supp. Ref No");
            this.dataGridView1.Columns.Add("CustName", "Supplier");
            this.dataGridView1.Columns.Add("IM_BillAmt", "Bill Amount");
            this.dataGridView1.Columns["IM_Id"].Visible = false;
            this.dataGridView1.Columns["CustName"].Width = 250;
            this.btnNew.Name = "btnNew";
            this.btnNew.Text = "&New";
            this.btnNew.Location = new System.Drawing.Point(330, 600);
            this.btnNew.Size = new System.Drawing.Size(90, 28);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Location = new System.Drawing.Point(430, 600);
            this.btnEdit.Size = new System.Drawing.Size(90, 28);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Location = new System.Drawing.Point(530, 600);
            this.btnDelete.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Location = new System.Drawing.Point(630, 600);
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(0, 25);
            this.gbWork.Size = new System.Drawing.Size(1010, 660);
            this.gbWork.Controls.Add(this.lblFrom);
            this.gbWork.Controls.Add(this.dtpFrom);
            this.gbWork.Controls.Add(this.lblTo);
            this.gbWork.Controls.Add(this.dtpTo);
            this.gbWork.Controls.Add(this.btnShow);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.btnNew);
            this.gbWork.Controls.Add(this.btnEdit);
            this.gbWork.Controls.Add(this.btnDelete);
            this.gbWork.Controls.Add(this.btnCancel);
            this.Load += this.frmPurchaseOrderList_Load;
            this.btnShow.Click += this.btnShow_Click;
            this.btnNew.Click += this.btnNew_Click;
            this.btnEdit.Click += this.btnEdit_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.dataGridView1.DoubleClick += this.dataGridView1_DoubleClick;
            this.FormClosed += this.frmPurchaseOrderList_FormClosed;
            this.ClientSize = new System.Drawing.Size(1020, 700);
            this.Controls.Add(this.gbWork);
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.pnlHeader);
            this.Name = "frmPurchaseOrderList";
            this.Text = "Purchase Order List";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbWork.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
