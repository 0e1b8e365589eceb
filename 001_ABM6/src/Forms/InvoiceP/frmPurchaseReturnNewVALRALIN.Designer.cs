// No piece of frmPurchaseReturnNewVALRALIN holds InitializeComponent: this one creates the controls its
// code uses, laid out plainly as its twin frmPurchaseNewVALRALIN's (its entry row as frmGPRMGMNew's:
// cut, godown, case list, pending quantity, box, metres, rate), with the handlers its pieces hold.
namespace ABM_6.Forms.InvoiceP
{
    partial class frmPurchaseReturnNewVALRALIN
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.txtBaleNo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.cmbGodwon = new System.Windows.Forms.ComboBox();
            this.lstCaseNo = new System.Windows.Forms.ListBox();
            this.txtRollNo = new System.Windows.Forms.TextBox();
            this.txtPendingQty = new System.Windows.Forms.TextBox();
            this.txtPenQty = new System.Windows.Forms.TextBox();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.txtMeterQty = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // alstCustomer
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(10, 10);
            this.alstCustomer.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer.SelText = "";
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            this.alstCustomer.Load += new System.EventHandler(this.alstCustomer_Load);
            this.Controls.Add(this.alstCustomer);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(208, 10);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.Controls.Add(this.alstAgent);
            // cmbsales
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Location = new System.Drawing.Point(406, 10);
            this.cmbsales.Size = new System.Drawing.Size(190, 22);
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged);
            this.Controls.Add(this.cmbsales);
            // cmbCashCredit
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Location = new System.Drawing.Point(604, 10);
            this.cmbCashCredit.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbCashCredit);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(802, 10);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCity);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(1000, 10);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(10, 36);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.Controls.Add(this.txtInvNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(208, 36);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(406, 36);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(604, 36);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // txtPurchaseInvNo
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(802, 36);
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPurchaseInvNo);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(1000, 36);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtChallanNo);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(10, 62);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(208, 62);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.Enter += new System.EventHandler(this.txtLrNo_Enter);
            this.Controls.Add(this.txtLrNo);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(406, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // txtBaleNo
            this.txtBaleNo.Name = "txtBaleNo";
            this.txtBaleNo.Location = new System.Drawing.Point(604, 62);
            this.txtBaleNo.Size = new System.Drawing.Size(190, 22);
            this.txtBaleNo.TextChanged += new System.EventHandler(this.txtBaleNo_TextChanged);
            this.Controls.Add(this.txtBaleNo);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(802, 62);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.Controls.Add(this.txtTransport);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(1000, 62);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.txtDeliveryAt.TextChanged += new System.EventHandler(this.txtDeliveryAt_TextChanged);
            this.Controls.Add(this.txtDeliveryAt);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(10, 88);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(208, 88);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(406, 88);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "PrintPreview";
            this.Controls.Add(this.chkPrintPreview);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(604, 88);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbGroup);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(802, 88);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.Controls.Add(this.alstItem);
            // txtCategory
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Location = new System.Drawing.Point(1000, 88);
            this.txtCategory.Size = new System.Drawing.Size(190, 22);
            this.txtCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCategory_KeyDown);
            this.txtCategory.TextChanged += new System.EventHandler(this.txtCategory_TextChanged);
            this.Controls.Add(this.txtCategory);
            // cmbGodwon
            this.cmbGodwon.Name = "cmbGodwon";
            this.cmbGodwon.Location = new System.Drawing.Point(10, 114);
            this.cmbGodwon.Size = new System.Drawing.Size(190, 22);
            this.cmbGodwon.SelectedIndexChanged += new System.EventHandler(this.cmbGodwon_SelectedIndexChanged);
            this.Controls.Add(this.cmbGodwon);
            // lstCaseNo
            this.lstCaseNo.Name = "lstCaseNo";
            this.lstCaseNo.Location = new System.Drawing.Point(208, 114);
            this.lstCaseNo.Size = new System.Drawing.Size(190, 22);
            this.lstCaseNo.SelectedIndexChanged += new System.EventHandler(this.lstCaseNo_SelectedIndexChanged);
            this.Controls.Add(this.lstCaseNo);
            // txtRollNo
            this.txtRollNo.Name = "txtRollNo";
            this.txtRollNo.Location = new System.Drawing.Point(406, 114);
            this.txtRollNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRollNo);
            // txtPendingQty
            this.txtPendingQty.Name = "txtPendingQty";
            this.txtPendingQty.Location = new System.Drawing.Point(604, 114);
            this.txtPendingQty.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPendingQty);
            // txtPenQty
            this.txtPenQty.Name = "txtPenQty";
            this.txtPenQty.Location = new System.Drawing.Point(802, 114);
            this.txtPenQty.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPenQty);
            // txtBox
            this.txtBox.Name = "txtBox";
            this.txtBox.Location = new System.Drawing.Point(1000, 114);
            this.txtBox.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBox);
            // txtMeterQty
            this.txtMeterQty.Name = "txtMeterQty";
            this.txtMeterQty.Location = new System.Drawing.Point(10, 140);
            this.txtMeterQty.Size = new System.Drawing.Size(190, 22);
            this.txtMeterQty.Enter += new System.EventHandler(this.txtMeterQty_Enter);
            this.txtMeterQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeterQty_KeyPress);
            this.Controls.Add(this.txtMeterQty);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(208, 140);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.Controls.Add(this.txtRate);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(406, 140);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(604, 140);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.txtP.TextChanged += new System.EventHandler(this.txtP_TextChanged);
            this.Controls.Add(this.txtP);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(802, 140);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            this.Controls.Add(this.txtTotal);
            // txtRecAmt
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.Location = new System.Drawing.Point(1000, 140);
            this.txtRecAmt.Size = new System.Drawing.Size(190, 22);
            this.txtRecAmt.TextChanged += new System.EventHandler(this.txtRecAmt_TextChanged);
            this.Controls.Add(this.txtRecAmt);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 172);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the lists pop up from its place; hidden, as in the twin.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 172);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // DataGridView2
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.Location = new System.Drawing.Point(10, 440);
            this.DataGridView2.Size = new System.Drawing.Size(1180, 160);
            this.DataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellClick);
            this.DataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellEnter);
            this.DataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellValueChanged);
            this.Controls.Add(this.DataGridView2);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 608);
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(108, 608);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // frmPurchaseReturnNewVALRALIN
            // Scrolls to the boxes and Save that a smaller main window leaves below or right of it.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1200, 648);
            this.KeyPreview = true;
            this.Name = "frmPurchaseReturnNewVALRALIN";
            this.Text = "Purchase Return";
            this.alstCustomer.ShowList += this.alstCustomer_ShowList;
            this.alstCustomer.SelIndexChanged += this.alstCustomer_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstItem.ShowList += this.alstItem_ShowList;
            this.alstItem.SelIndexChanged += this.alstItem_SelIndexChanged;
            this.Activated += new System.EventHandler(this.frmPurchaseReturnNewVALRALIN_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPurchaseReturnNewVALRALIN_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPurchaseReturnNewVALRALIN_KeyPress);
            this.Load += new System.EventHandler(this.frmPurchaseReturnNewVALRALIN_Load);
            this.ResumeLayout(false);
        }
    }
}
