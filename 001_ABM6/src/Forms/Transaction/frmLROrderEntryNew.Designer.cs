namespace ABM_6.Forms.Transaction
{
    partial class frmLROrderEntryNew
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblSales = new System.Windows.Forms.Label();
            this.cmbSales = new System.Windows.Forms.ComboBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.cmbCustomer = new System.Windows.Forms.ComboBox();
            this.lblConsignor = new System.Windows.Forms.Label();
            this.cmbConsignor = new System.Windows.Forms.ComboBox();
            this.lblHaste = new System.Windows.Forms.Label();
            this.cmbHaste = new System.Windows.Forms.ComboBox();
            this.lblCashCredit = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.lblFromStation = new System.Windows.Forms.Label();
            this.txtFromStation = new System.Windows.Forms.TextBox();
            this.lblToStation = new System.Windows.Forms.Label();
            this.txtToStation = new System.Windows.Forms.TextBox();
            this.lblTruckType = new System.Windows.Forms.Label();
            this.txtTruckType = new System.Windows.Forms.TextBox();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.txtCapacity = new System.Windows.Forms.TextBox();
            this.lblLRType = new System.Windows.Forms.Label();
            this.cmbLRType = new System.Windows.Forms.ComboBox();
            this.lblPcs = new System.Windows.Forms.Label();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.lblMtrs = new System.Windows.Forms.Label();
            this.txtMtrs = new System.Windows.Forms.TextBox();
            this.lblWeightType = new System.Windows.Forms.Label();
            this.cmbWeightType = new System.Windows.Forms.ComboBox();
            this.lblPCSMtrs = new System.Windows.Forms.Label();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblHeader
            this.lblHeader.Location = new System.Drawing.Point(12, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(800, 20);
            this.lblHeader.Text = "LR ORDER";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // lblOrderNo
            this.lblOrderNo.Location = new System.Drawing.Point(20, 45);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(100, 20);
            this.lblOrderNo.Text = "Order No";
            // txtOrderNo
            this.txtOrderNo.Location = new System.Drawing.Point(130, 42);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(250, 20);
            this.txtOrderNo.TabIndex = 0;
            this.txtOrderNo.ReadOnly = true;
            // lblDate
            this.lblDate.Location = new System.Drawing.Point(20, 75);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(100, 20);
            this.lblDate.Text = "Date";
            // dtpDate
            this.dtpDate.Location = new System.Drawing.Point(130, 72);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(250, 20);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            // lblSales
            this.lblSales.Location = new System.Drawing.Point(20, 105);
            this.lblSales.Name = "lblSales";
            this.lblSales.Size = new System.Drawing.Size(100, 20);
            this.lblSales.Text = "Branch";
            // cmbSales
            this.cmbSales.Location = new System.Drawing.Point(130, 102);
            this.cmbSales.Name = "cmbSales";
            this.cmbSales.Size = new System.Drawing.Size(250, 20);
            this.cmbSales.TabIndex = 2;
            this.cmbSales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblCustomer
            this.lblCustomer.Location = new System.Drawing.Point(20, 135);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(100, 20);
            this.lblCustomer.Text = "Consignee";
            // cmbCustomer
            this.cmbCustomer.Location = new System.Drawing.Point(130, 132);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new System.Drawing.Size(250, 20);
            this.cmbCustomer.TabIndex = 3;
            this.cmbCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblConsignor
            this.lblConsignor.Location = new System.Drawing.Point(20, 165);
            this.lblConsignor.Name = "lblConsignor";
            this.lblConsignor.Size = new System.Drawing.Size(100, 20);
            this.lblConsignor.Text = "Consignor";
            // cmbConsignor
            this.cmbConsignor.Location = new System.Drawing.Point(130, 162);
            this.cmbConsignor.Name = "cmbConsignor";
            this.cmbConsignor.Size = new System.Drawing.Size(250, 20);
            this.cmbConsignor.TabIndex = 4;
            this.cmbConsignor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblHaste
            this.lblHaste.Location = new System.Drawing.Point(20, 195);
            this.lblHaste.Name = "lblHaste";
            this.lblHaste.Size = new System.Drawing.Size(100, 20);
            this.lblHaste.Text = "Haste";
            // cmbHaste
            this.cmbHaste.Location = new System.Drawing.Point(130, 192);
            this.cmbHaste.Name = "cmbHaste";
            this.cmbHaste.Size = new System.Drawing.Size(250, 20);
            this.cmbHaste.TabIndex = 5;
            this.cmbHaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblCashCredit
            this.lblCashCredit.Location = new System.Drawing.Point(20, 225);
            this.lblCashCredit.Name = "lblCashCredit";
            this.lblCashCredit.Size = new System.Drawing.Size(100, 20);
            this.lblCashCredit.Text = "Cash / Credit";
            // cmbCashCredit
            this.cmbCashCredit.Location = new System.Drawing.Point(130, 222);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(250, 20);
            this.cmbCashCredit.TabIndex = 6;
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblFromStation
            this.lblFromStation.Location = new System.Drawing.Point(20, 255);
            this.lblFromStation.Name = "lblFromStation";
            this.lblFromStation.Size = new System.Drawing.Size(100, 20);
            this.lblFromStation.Text = "From";
            // txtFromStation
            this.txtFromStation.Location = new System.Drawing.Point(130, 252);
            this.txtFromStation.Name = "txtFromStation";
            this.txtFromStation.Size = new System.Drawing.Size(250, 20);
            this.txtFromStation.TabIndex = 7;
            // lblToStation
            this.lblToStation.Location = new System.Drawing.Point(20, 285);
            this.lblToStation.Name = "lblToStation";
            this.lblToStation.Size = new System.Drawing.Size(100, 20);
            this.lblToStation.Text = "To";
            // txtToStation
            this.txtToStation.Location = new System.Drawing.Point(130, 282);
            this.txtToStation.Name = "txtToStation";
            this.txtToStation.Size = new System.Drawing.Size(250, 20);
            this.txtToStation.TabIndex = 8;
            // lblTruckType
            this.lblTruckType.Location = new System.Drawing.Point(20, 315);
            this.lblTruckType.Name = "lblTruckType";
            this.lblTruckType.Size = new System.Drawing.Size(100, 20);
            this.lblTruckType.Text = "Truck Type";
            // txtTruckType
            this.txtTruckType.Location = new System.Drawing.Point(130, 312);
            this.txtTruckType.Name = "txtTruckType";
            this.txtTruckType.Size = new System.Drawing.Size(250, 20);
            this.txtTruckType.TabIndex = 9;
            // lblCapacity
            this.lblCapacity.Location = new System.Drawing.Point(440, 45);
            this.lblCapacity.Name = "lblCapacity";
            this.lblCapacity.Size = new System.Drawing.Size(100, 20);
            this.lblCapacity.Text = "Capacity";
            // txtCapacity
            this.txtCapacity.Location = new System.Drawing.Point(550, 42);
            this.txtCapacity.Name = "txtCapacity";
            this.txtCapacity.Size = new System.Drawing.Size(250, 20);
            this.txtCapacity.TabIndex = 10;
            // lblLRType
            this.lblLRType.Location = new System.Drawing.Point(440, 75);
            this.lblLRType.Name = "lblLRType";
            this.lblLRType.Size = new System.Drawing.Size(100, 20);
            this.lblLRType.Text = "LR Type";
            // cmbLRType
            this.cmbLRType.Location = new System.Drawing.Point(550, 72);
            this.cmbLRType.Name = "cmbLRType";
            this.cmbLRType.Size = new System.Drawing.Size(250, 20);
            this.cmbLRType.TabIndex = 11;
            this.cmbLRType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblPcs
            this.lblPcs.Location = new System.Drawing.Point(440, 105);
            this.lblPcs.Name = "lblPcs";
            this.lblPcs.Size = new System.Drawing.Size(100, 20);
            this.lblPcs.Text = "Packages";
            // txtPcs
            this.txtPcs.Location = new System.Drawing.Point(550, 102);
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Size = new System.Drawing.Size(250, 20);
            this.txtPcs.TabIndex = 12;
            this.txtPcs.TextChanged += new System.EventHandler(this.Amount_Changed);
            // lblMtrs
            this.lblMtrs.Location = new System.Drawing.Point(440, 135);
            this.lblMtrs.Name = "lblMtrs";
            this.lblMtrs.Size = new System.Drawing.Size(100, 20);
            this.lblMtrs.Text = "Weight";
            // txtMtrs
            this.txtMtrs.Location = new System.Drawing.Point(550, 132);
            this.txtMtrs.Name = "txtMtrs";
            this.txtMtrs.Size = new System.Drawing.Size(250, 20);
            this.txtMtrs.TabIndex = 13;
            this.txtMtrs.TextChanged += new System.EventHandler(this.Amount_Changed);
            // lblWeightType
            this.lblWeightType.Location = new System.Drawing.Point(440, 165);
            this.lblWeightType.Name = "lblWeightType";
            this.lblWeightType.Size = new System.Drawing.Size(100, 20);
            this.lblWeightType.Text = "Weight Type";
            // cmbWeightType
            this.cmbWeightType.Location = new System.Drawing.Point(550, 162);
            this.cmbWeightType.Name = "cmbWeightType";
            this.cmbWeightType.Size = new System.Drawing.Size(250, 20);
            this.cmbWeightType.TabIndex = 14;
            this.cmbWeightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // lblPCSMtrs
            this.lblPCSMtrs.Location = new System.Drawing.Point(440, 195);
            this.lblPCSMtrs.Name = "lblPCSMtrs";
            this.lblPCSMtrs.Size = new System.Drawing.Size(100, 20);
            this.lblPCSMtrs.Text = "Rate Type";
            // cmbPCSMtrs
            this.cmbPCSMtrs.Location = new System.Drawing.Point(550, 192);
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Size = new System.Drawing.Size(250, 20);
            this.cmbPCSMtrs.TabIndex = 15;
            this.cmbPCSMtrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPCSMtrs.SelectedIndexChanged += new System.EventHandler(this.Amount_Changed);
            // lblRate
            this.lblRate.Location = new System.Drawing.Point(440, 225);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(100, 20);
            this.lblRate.Text = "Rate";
            // txtRate
            this.txtRate.Location = new System.Drawing.Point(550, 222);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(250, 20);
            this.txtRate.TabIndex = 16;
            this.txtRate.TextChanged += new System.EventHandler(this.Amount_Changed);
            // lblTotal
            this.lblTotal.Location = new System.Drawing.Point(440, 255);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(100, 20);
            this.lblTotal.Text = "Total";
            // txtTotal
            this.txtTotal.Location = new System.Drawing.Point(550, 252);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(250, 20);
            this.txtTotal.TabIndex = 17;
            this.txtTotal.ReadOnly = true;
            // lblRemarks
            this.lblRemarks.Location = new System.Drawing.Point(440, 285);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(100, 20);
            this.lblRemarks.Text = "Remarks";
            // txtRemarks
            this.txtRemarks.Location = new System.Drawing.Point(550, 282);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(250, 20);
            this.txtRemarks.TabIndex = 18;
            // btnSave
            this.btnSave.Location = new System.Drawing.Point(130, 352);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(240, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // frmLROrderEntryNew
            this.ClientSize = new System.Drawing.Size(824, 392);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblSales);
            this.Controls.Add(this.cmbSales);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.lblConsignor);
            this.Controls.Add(this.cmbConsignor);
            this.Controls.Add(this.lblHaste);
            this.Controls.Add(this.cmbHaste);
            this.Controls.Add(this.lblCashCredit);
            this.Controls.Add(this.cmbCashCredit);
            this.Controls.Add(this.lblFromStation);
            this.Controls.Add(this.txtFromStation);
            this.Controls.Add(this.lblToStation);
            this.Controls.Add(this.txtToStation);
            this.Controls.Add(this.lblTruckType);
            this.Controls.Add(this.txtTruckType);
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.txtCapacity);
            this.Controls.Add(this.lblLRType);
            this.Controls.Add(this.cmbLRType);
            this.Controls.Add(this.lblPcs);
            this.Controls.Add(this.txtPcs);
            this.Controls.Add(this.lblMtrs);
            this.Controls.Add(this.txtMtrs);
            this.Controls.Add(this.lblWeightType);
            this.Controls.Add(this.cmbWeightType);
            this.Controls.Add(this.lblPCSMtrs);
            this.Controls.Add(this.cmbPCSMtrs);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmLROrderEntryNew";
            this.Text = "LR Order Entry";
            this.Load += new System.EventHandler(this.frmLROrderEntryNew_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblSales;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ComboBox cmbCustomer;
        private System.Windows.Forms.Label lblConsignor;
        private System.Windows.Forms.ComboBox cmbConsignor;
        private System.Windows.Forms.Label lblHaste;
        private System.Windows.Forms.ComboBox cmbHaste;
        private System.Windows.Forms.Label lblCashCredit;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label lblFromStation;
        private System.Windows.Forms.TextBox txtFromStation;
        private System.Windows.Forms.Label lblToStation;
        private System.Windows.Forms.TextBox txtToStation;
        private System.Windows.Forms.Label lblTruckType;
        private System.Windows.Forms.TextBox txtTruckType;
        private System.Windows.Forms.Label lblCapacity;
        private System.Windows.Forms.TextBox txtCapacity;
        private System.Windows.Forms.Label lblLRType;
        private System.Windows.Forms.ComboBox cmbLRType;
        private System.Windows.Forms.Label lblPcs;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label lblMtrs;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.Label lblWeightType;
        private System.Windows.Forms.ComboBox cmbWeightType;
        private System.Windows.Forms.Label lblPCSMtrs;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
