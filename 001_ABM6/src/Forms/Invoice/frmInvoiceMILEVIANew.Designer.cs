// No piece of frmInvoiceMILEVIANew holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceMILEVIANew
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstDesign = new ObbeNix.ObbeNix();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkDirectDyeingsale = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            this.cmbSize = new System.Windows.Forms.ComboBox();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.txtMeterQty = new System.Windows.Forms.TextBox();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtOrefNo = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txteditOrderId = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(10, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.Controls.Add(this.alstAgent);
            // alstCustomer
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(208, 10);
            this.alstCustomer.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer.SelText = "";
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            this.alstCustomer.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.Controls.Add(this.alstCustomer);
            // alstDesign
            this.alstDesign.Name = "alstDesign";
            this.alstDesign.Location = new System.Drawing.Point(406, 10);
            this.alstDesign.Size = new System.Drawing.Size(190, 22);
            this.alstDesign.SelText = "";
            this.Controls.Add(this.alstDesign);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(604, 10);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.Controls.Add(this.alstHaste);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(802, 10);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.Controls.Add(this.alstItem);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(1000, 10);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(10, 36);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(208, 36);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // chkDirectDyeingsale
            this.chkDirectDyeingsale.Name = "chkDirectDyeingsale";
            this.chkDirectDyeingsale.Location = new System.Drawing.Point(406, 36);
            this.chkDirectDyeingsale.Size = new System.Drawing.Size(190, 22);
            this.chkDirectDyeingsale.Text = "DirectDyeingsale";
            this.chkDirectDyeingsale.CheckedChanged += new System.EventHandler(this.chkDirectDyeingsale_CheckedChanged);
            this.Controls.Add(this.chkDirectDyeingsale);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(604, 36);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(802, 36);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(1000, 36);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbGroup);
            // cmbPCSMtrs
            this.cmbPCSMtrs.Name = "cmbPCSMtrs";
            this.cmbPCSMtrs.Location = new System.Drawing.Point(10, 62);
            this.cmbPCSMtrs.Size = new System.Drawing.Size(190, 22);
            this.cmbPCSMtrs.SelectedIndexChanged += new System.EventHandler(this.cmbPCSMtrs_SelectedIndexChanged);
            this.Controls.Add(this.cmbPCSMtrs);
            // cmbSize
            this.cmbSize.Name = "cmbSize";
            this.cmbSize.Location = new System.Drawing.Point(208, 62);
            this.cmbSize.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbSize);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(406, 62);
            this.cmbsales.Size = new System.Drawing.Size(190, 22);
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            this.Controls.Add(this.cmbsales);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(604, 62);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(802, 62);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(1000, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 88);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(208, 88);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNo);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(406, 88);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtChallanNo);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(604, 88);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(802, 88);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.txtColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColor_KeyDown);
            this.Controls.Add(this.txtColor);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(1000, 88);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(10, 114);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(208, 114);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(406, 114);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.Enter += new System.EventHandler(this.txtItemRemarks_Enter);
            this.Controls.Add(this.txtItemRemarks);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(604, 114);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // txtMeterQty
            this.txtMeterQty.Name = "txtMeterQty";
            this.txtMeterQty.Location = new System.Drawing.Point(802, 114);
            this.txtMeterQty.Size = new System.Drawing.Size(190, 22);
            this.txtMeterQty.Enter += new System.EventHandler(this.txtMeterQty_Enter);
            this.txtMeterQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeterQty_KeyPress);
            this.Controls.Add(this.txtMeterQty);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(1000, 114);
            this.txtOrderNo.Size = new System.Drawing.Size(190, 22);
            this.txtOrderNo.TextChanged += new System.EventHandler(this.txtOrderNo_TextChanged);
            this.Controls.Add(this.txtOrderNo);
            // txtOrefNo
            this.txtOrefNo.Name = "txtOrefNo";
            this.txtOrefNo.Location = new System.Drawing.Point(10, 140);
            this.txtOrefNo.Size = new System.Drawing.Size(190, 22);
            this.txtOrefNo.TextChanged += new System.EventHandler(this.txtOrefNo_TextChanged);
            this.Controls.Add(this.txtOrefNo);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(208, 140);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.txtP.TextChanged += new System.EventHandler(this.txtP_TextChanged);
            this.Controls.Add(this.txtP);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(406, 140);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.txtPcs.Enter += new System.EventHandler(this.txtPcs_Enter);
            this.txtPcs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPcs_KeyPress);
            this.txtPcs.TextChanged += new System.EventHandler(this.txtPcs_TextChanged);
            this.Controls.Add(this.txtPcs);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(604, 140);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtPurchaseInvNo
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(802, 140);
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPurchaseInvNo);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(1000, 140);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
            this.Controls.Add(this.txtRate);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(10, 166);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(208, 166);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(406, 166);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            this.Controls.Add(this.txtTotal);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(604, 166);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.Controls.Add(this.txtTransport);
            // txteditOrderId
            this.txteditOrderId.Name = "txteditOrderId";
            this.txteditOrderId.Location = new System.Drawing.Point(802, 166);
            this.txteditOrderId.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txteditOrderId);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(1000, 166);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(10, 192);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.Controls.Add(this.txtpymtdays);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 232);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceMILEVIANew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceMILEVIANew";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceMILEVIANew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceMILEVIANew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceMILEVIANew_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceMILEVIANew_Load);
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstDesign.ShowList += this.alstDesign_ShowList;
            this.ResumeLayout(false);
        }
    }
}
