// The designer file of frmInvoiceAgencyOrderNew declares its controls but has no InitializeComponent: this one
// creates the controls its code uses, laid out plainly as frmInvoiceAgencyFoldNew's, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceAgencyOrderNew
    {
        private void InitializeComponent()
        {
            this.txtQty = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtItemRemarks = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.alstTrasport = new ObbeNix.ObbeNix();
            this.label11 = new System.Windows.Forms.Label();
            this.dtpLrDate = new System.Windows.Forms.DateTimePicker();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtChallanNo = new System.Windows.Forms.TextBox();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.txtNoOfBales = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbTransport = new System.Windows.Forms.ComboBox();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtP = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnOrde = new System.Windows.Forms.Button();
            this.txtSdays = new System.Windows.Forms.TextBox();
            this.txtEdays = new System.Windows.Forms.TextBox();
            this.txtDisc = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtBales = new System.Windows.Forms.TextBox();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.txtBank = new System.Windows.Forms.TextBox();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.cmbTypeDis = new System.Windows.Forms.ComboBox();
            this.txtParty = new System.Windows.Forms.TextBox();
            this.txtRemarks3 = new System.Windows.Forms.TextBox();
            this.txtRemarks2 = new System.Windows.Forms.TextBox();
            this.txtbaleno = new System.Windows.Forms.TextBox();
            this.dtpDeliverdate = new System.Windows.Forms.DateTimePicker();
            this.txtItemBale = new System.Windows.Forms.TextBox();
            this.txtfrom = new System.Windows.Forms.TextBox();
            this.txtOrefNo = new System.Windows.Forms.TextBox();
            this.txtAgentComPer = new System.Windows.Forms.TextBox();
            this.txtCommPer = new System.Windows.Forms.TextBox();
            this.txtOrderChangeRemarks = new System.Windows.Forms.TextBox();
            this.alstcust2 = new ObbeNix.ObbeNix();
            this.button1 = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.alstSupplier1 = new ObbeNix.ObbeNixGrid();
            this.alstSupplierParty = new ObbeNix.ObbeNixGrid();
            this.alstCustomer1 = new ObbeNix.ObbeNixGrid();
            this.alstCustParty = new ObbeNix.ObbeNixGrid();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtItemRemarks2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // txtQty
            this.txtQty.Name = "txtQty";
            this.txtQty.Location = new System.Drawing.Point(10, 10);
            this.txtQty.Size = new System.Drawing.Size(190, 22);
            this.txtQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQty_KeyPress);
            this.txtQty.Enter += new System.EventHandler(this.txtQty_Enter);
            this.txtQty.TextChanged += new System.EventHandler(this.txtQty_TextChanged);
            this.Controls.Add(this.txtQty);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(208, 10);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.txtRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRate_KeyPress);
            this.txtRate.Enter += new System.EventHandler(this.txtRate_Enter);
            this.Controls.Add(this.txtRate);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(406, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(604, 10);
            this.btnSave.Size = new System.Drawing.Size(190, 22);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // txtItemRemarks
            this.txtItemRemarks.Name = "txtItemRemarks";
            this.txtItemRemarks.Location = new System.Drawing.Point(802, 10);
            this.txtItemRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemRemarks_KeyDown);
            this.Controls.Add(this.txtItemRemarks);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(1000, 10);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.cmbGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbGroup_KeyPress);
            this.Controls.Add(this.cmbGroup);
            // txtid
            this.txtid.Name = "txtid";
            this.txtid.Location = new System.Drawing.Point(10, 36);
            this.txtid.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtid);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(208, 36);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Add item";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 420);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.Controls.Add(this.dataGridView1);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(406, 36);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.groupBox1.Text = " ";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            this.Controls.Add(this.groupBox1);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(604, 36);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            this.Controls.Add(this.txtRemarks);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(802, 36);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            this.alstAgent.Load += new System.EventHandler(this.alstAgent_Load);
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.Controls.Add(this.alstAgent);
            // alstTrasport
            this.alstTrasport.Name = "alstTrasport";
            this.alstTrasport.Location = new System.Drawing.Point(1000, 36);
            this.alstTrasport.Size = new System.Drawing.Size(190, 22);
            this.alstTrasport.SelText = "";
            this.alstTrasport.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstTrasport_ShowList);
            this.Controls.Add(this.alstTrasport);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 62);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "Date:";
            this.Controls.Add(this.label11);
            // dtpLrDate
            this.dtpLrDate.Name = "dtpLrDate";
            this.dtpLrDate.Location = new System.Drawing.Point(208, 62);
            this.dtpLrDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpLrDate);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(406, 62);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.txtLrNo.TextChanged += new System.EventHandler(this.txtLrNo_TextChanged);
            this.Controls.Add(this.txtLrNo);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(604, 62);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "NEW SALES RETURN";
            this.Controls.Add(this.label7);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(802, 62);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "NEW SALES RETURN";
            this.Controls.Add(this.label2);
            // dtpOrderDate
            this.dtpOrderDate.Name = "dtpOrderDate";
            this.dtpOrderDate.Location = new System.Drawing.Point(1000, 62);
            this.dtpOrderDate.Size = new System.Drawing.Size(190, 22);
            this.dtpOrderDate.ValueChanged += new System.EventHandler(this.dtpOrderDate_ValueChanged);
            this.Controls.Add(this.dtpOrderDate);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(10, 88);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpChallanDate);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(208, 88);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "Challan No:";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            this.Controls.Add(this.label6);
            // txtChallanNo
            this.txtChallanNo.Name = "txtChallanNo";
            this.txtChallanNo.Location = new System.Drawing.Point(406, 88);
            this.txtChallanNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtChallanNo);
            // dtpEntryDate
            this.dtpEntryDate.Name = "dtpEntryDate";
            this.dtpEntryDate.Location = new System.Drawing.Point(604, 88);
            this.dtpEntryDate.Size = new System.Drawing.Size(190, 22);
            this.dtpEntryDate.ValueChanged += new System.EventHandler(this.dtpEntryDate_ValueChanged);
            this.Controls.Add(this.dtpEntryDate);
            // txtOrderNo
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Location = new System.Drawing.Point(802, 88);
            this.txtOrderNo.Size = new System.Drawing.Size(190, 22);
            this.txtOrderNo.TextChanged += new System.EventHandler(this.txtOrderNo_TextChanged);
            this.Controls.Add(this.txtOrderNo);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(1000, 88);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.Controls.Add(this.txtInvoiceNo);
            // dtpInvoiceDate
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Location = new System.Drawing.Point(10, 114);
            this.dtpInvoiceDate.Size = new System.Drawing.Size(190, 22);
            this.dtpInvoiceDate.ValueChanged += new System.EventHandler(this.dtpInvoiceDate_ValueChanged);
            this.Controls.Add(this.dtpInvoiceDate);
            // cmbUnit
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Location = new System.Drawing.Point(208, 114);
            this.cmbUnit.Size = new System.Drawing.Size(190, 22);
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectedIndexChanged);
            this.Controls.Add(this.cmbUnit);
            // txtInvNo
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Location = new System.Drawing.Point(406, 114);
            this.txtInvNo.Size = new System.Drawing.Size(190, 22);
            this.txtInvNo.TextChanged += new System.EventHandler(this.txtInvNo_TextChanged);
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            this.Controls.Add(this.txtInvNo);
            // txtCustRefNo
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Location = new System.Drawing.Point(604, 114);
            this.txtCustRefNo.Size = new System.Drawing.Size(190, 22);
            this.txtCustRefNo.TextChanged += new System.EventHandler(this.txtCustRefNo_TextChanged);
            this.Controls.Add(this.txtCustRefNo);
            // txtNoOfBales
            this.txtNoOfBales.Name = "txtNoOfBales";
            this.txtNoOfBales.Location = new System.Drawing.Point(802, 114);
            this.txtNoOfBales.Size = new System.Drawing.Size(190, 22);
            this.txtNoOfBales.TextChanged += new System.EventHandler(this.txtNoOfBales_TextChanged);
            this.Controls.Add(this.txtNoOfBales);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(1000, 114);
            this.label25.Size = new System.Drawing.Size(190, 22);
            this.label25.Text = "Days";
            this.label25.Click += new System.EventHandler(this.label25_Click);
            this.Controls.Add(this.label25);
            // cmbTransport
            this.cmbTransport.Name = "cmbTransport";
            this.cmbTransport.Location = new System.Drawing.Point(10, 140);
            this.cmbTransport.Size = new System.Drawing.Size(190, 22);
            this.cmbTransport.Click += new System.EventHandler(this.cmbTransport_Click);
            this.cmbTransport.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbTransport_KeyPress);
            this.cmbTransport.Leave += new System.EventHandler(this.cmbTransport_Leave);
            this.cmbTransport.TextChanged += new System.EventHandler(this.cmbTransport_TextChanged);
            this.Controls.Add(this.cmbTransport);
            // cmbStation
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Location = new System.Drawing.Point(208, 140);
            this.cmbStation.Size = new System.Drawing.Size(190, 22);
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            this.Controls.Add(this.cmbStation);
            // btnTransport
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Location = new System.Drawing.Point(406, 140);
            this.btnTransport.Size = new System.Drawing.Size(190, 22);
            this.btnTransport.Text = "&Transport";
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            this.Controls.Add(this.btnTransport);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(604, 140);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // txtP
            this.txtP.Name = "txtP";
            this.txtP.Location = new System.Drawing.Point(802, 140);
            this.txtP.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtP);
            // txtTotal
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Location = new System.Drawing.Point(1000, 140);
            this.txtTotal.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtTotal);
            // btnOrde
            this.btnOrde.Name = "btnOrde";
            this.btnOrde.Location = new System.Drawing.Point(10, 166);
            this.btnOrde.Size = new System.Drawing.Size(190, 22);
            this.btnOrde.Text = "Order";
            this.btnOrde.Click += new System.EventHandler(this.btnOrde_Click);
            this.Controls.Add(this.btnOrde);
            // txtSdays
            this.txtSdays.Name = "txtSdays";
            this.txtSdays.Location = new System.Drawing.Point(208, 166);
            this.txtSdays.Size = new System.Drawing.Size(190, 22);
            this.txtSdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSdays_KeyPress);
            this.Controls.Add(this.txtSdays);
            // txtEdays
            this.txtEdays.Name = "txtEdays";
            this.txtEdays.Location = new System.Drawing.Point(406, 166);
            this.txtEdays.Size = new System.Drawing.Size(190, 22);
            this.txtEdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEdays_KeyPress);
            this.Controls.Add(this.txtEdays);
            // txtDisc
            this.txtDisc.Name = "txtDisc";
            this.txtDisc.Location = new System.Drawing.Point(604, 166);
            this.txtDisc.Size = new System.Drawing.Size(190, 22);
            this.txtDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.Controls.Add(this.txtDisc);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(802, 166);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // txtBales
            this.txtBales.Name = "txtBales";
            this.txtBales.Location = new System.Drawing.Point(1000, 166);
            this.txtBales.Size = new System.Drawing.Size(190, 22);
            this.txtBales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBales_KeyPress);
            this.Controls.Add(this.txtBales);
            // txtSize
            this.txtSize.Name = "txtSize";
            this.txtSize.Location = new System.Drawing.Point(10, 192);
            this.txtSize.Size = new System.Drawing.Size(190, 22);
            this.txtSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSize_KeyDown);
            this.Controls.Add(this.txtSize);
            // txtBank
            this.txtBank.Name = "txtBank";
            this.txtBank.Location = new System.Drawing.Point(208, 192);
            this.txtBank.Size = new System.Drawing.Size(190, 22);
            this.txtBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBank_KeyDown);
            this.Controls.Add(this.txtBank);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(406, 192);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.txtDeliveryAt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAt_KeyDown);
            this.Controls.Add(this.txtDeliveryAt);
            // cmbTypeDis
            this.cmbTypeDis.Name = "cmbTypeDis";
            this.cmbTypeDis.Location = new System.Drawing.Point(604, 192);
            this.cmbTypeDis.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbTypeDis);
            // txtParty
            this.txtParty.Name = "txtParty";
            this.txtParty.Location = new System.Drawing.Point(802, 192);
            this.txtParty.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtParty);
            // txtRemarks3
            this.txtRemarks3.Name = "txtRemarks3";
            this.txtRemarks3.Location = new System.Drawing.Point(1000, 192);
            this.txtRemarks3.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks3);
            // txtRemarks2
            this.txtRemarks2.Name = "txtRemarks2";
            this.txtRemarks2.Location = new System.Drawing.Point(10, 218);
            this.txtRemarks2.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks2);
            // txtbaleno
            this.txtbaleno.Name = "txtbaleno";
            this.txtbaleno.Location = new System.Drawing.Point(208, 218);
            this.txtbaleno.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtbaleno);
            // dtpDeliverdate
            this.dtpDeliverdate.Name = "dtpDeliverdate";
            this.dtpDeliverdate.Location = new System.Drawing.Point(406, 218);
            this.dtpDeliverdate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpDeliverdate);
            // txtItemBale
            this.txtItemBale.Name = "txtItemBale";
            this.txtItemBale.Location = new System.Drawing.Point(604, 218);
            this.txtItemBale.Size = new System.Drawing.Size(190, 22);
            this.txtItemBale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtItemBale_KeyPress);
            this.txtItemBale.TextChanged += new System.EventHandler(this.txtItemBale_TextChanged);
            this.Controls.Add(this.txtItemBale);
            // txtfrom
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Location = new System.Drawing.Point(802, 218);
            this.txtfrom.Size = new System.Drawing.Size(190, 22);
            this.txtfrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfrom_KeyDown);
            this.Controls.Add(this.txtfrom);
            // txtOrefNo
            this.txtOrefNo.Name = "txtOrefNo";
            this.txtOrefNo.Location = new System.Drawing.Point(1000, 218);
            this.txtOrefNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtOrefNo);
            // txtAgentComPer
            this.txtAgentComPer.Name = "txtAgentComPer";
            this.txtAgentComPer.Location = new System.Drawing.Point(10, 244);
            this.txtAgentComPer.Size = new System.Drawing.Size(190, 22);
            this.txtAgentComPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgentComPer_KeyPress);
            this.Controls.Add(this.txtAgentComPer);
            // txtCommPer
            this.txtCommPer.Name = "txtCommPer";
            this.txtCommPer.Location = new System.Drawing.Point(208, 244);
            this.txtCommPer.Size = new System.Drawing.Size(190, 22);
            this.txtCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommPer_KeyPress);
            this.Controls.Add(this.txtCommPer);
            // txtOrderChangeRemarks
            this.txtOrderChangeRemarks.Name = "txtOrderChangeRemarks";
            this.txtOrderChangeRemarks.Location = new System.Drawing.Point(406, 244);
            this.txtOrderChangeRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtOrderChangeRemarks);
            // alstcust2
            this.alstcust2.Name = "alstcust2";
            this.alstcust2.Location = new System.Drawing.Point(604, 244);
            this.alstcust2.Size = new System.Drawing.Size(190, 22);
            this.alstcust2.SelText = "";
            this.alstcust2.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstcust2_ShowList);
            this.Controls.Add(this.alstcust2);
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(802, 244);
            this.button1.Size = new System.Drawing.Size(190, 22);
            this.button1.Text = "Get Current Method";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.button1);
            // chkPrintPreview
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Location = new System.Drawing.Point(1000, 244);
            this.chkPrintPreview.Size = new System.Drawing.Size(190, 22);
            this.chkPrintPreview.Text = "Print Preview";
            this.Controls.Add(this.chkPrintPreview);
            // alstSupplier1
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.Location = new System.Drawing.Point(10, 270);
            this.alstSupplier1.Size = new System.Drawing.Size(190, 22);
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier1_ShowList);
            this.Controls.Add(this.alstSupplier1);
            // alstSupplierParty
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.Location = new System.Drawing.Point(208, 270);
            this.alstSupplierParty.Size = new System.Drawing.Size(190, 22);
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSupplier_ShowList);
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.Controls.Add(this.alstSupplierParty);
            // alstCustomer1
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.Location = new System.Drawing.Point(406, 270);
            this.alstCustomer1.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer1.SelText = "";
            this.alstCustomer1.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer1_ShowList);
            this.alstCustomer1.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer1_SelIndexChanged);
            this.Controls.Add(this.alstCustomer1);
            // alstCustParty
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.Location = new System.Drawing.Point(604, 270);
            this.alstCustParty.Size = new System.Drawing.Size(190, 22);
            this.alstCustParty.SelText = "";
            this.alstCustParty.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustParty.Load += new System.EventHandler(this.alstCustomer_Load);
            this.Controls.Add(this.alstCustParty);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(802, 270);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.alstItem_SelIndexChanged);
            this.alstItem.Load += new System.EventHandler(this.alstItem_Load);
            this.Controls.Add(this.alstItem);
            // txtItemRemarks2
            this.txtItemRemarks2.Name = "txtItemRemarks2";
            this.txtItemRemarks2.Location = new System.Drawing.Point(1000, 270);
            this.txtItemRemarks2.Size = new System.Drawing.Size(190, 22);
            this.txtItemRemarks2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemRemarks2_KeyDown);
            this.Controls.Add(this.txtItemRemarks2);
            // frmInvoiceAgencyOrderNew
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceAgencyOrderNew";
            this.Text = "Invoice";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceAgencyOrderNew_FormClosed);
            this.Load += new System.EventHandler(this.frmInvoiceAgencyOrderNew_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceAgencyOrderNew_Activated);
            this.ResumeLayout(false);
        }
    }
}
