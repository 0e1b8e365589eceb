// No piece of frmSalesOrderZENVATECNew holds InitializeComponent: this one creates the controls its
// code uses, laid out plainly as its twin frmInvoiceZENVATECNew's, with the handlers its code holds.
namespace ABM_6.Forms.Order
{
    partial class frmSalesOrderZENVATECNew
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtAccNo = new System.Windows.Forms.TextBox();
            this.txtAcceptanceNo = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.txtorderNo = new System.Windows.Forms.TextBox();
            this.dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.alstHaste = new ObbeNix.ObbeNixGrid();
            this.alstSalesMan = new ObbeNix.ObbeNixGrid();
            this.txtSalesManPer = new System.Windows.Forms.TextBox();
            this.cmbSCommtype = new System.Windows.Forms.ComboBox();
            this.alstTransport = new ObbeNix.ObbeNixGrid();
            this.txtDeliveryAt = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtpymtdays = new System.Windows.Forms.TextBox();
            this.txtDiscDays = new System.Windows.Forms.TextBox();
            this.txtpymtterms = new System.Windows.Forms.TextBox();
            this.txtSpecialDisc = new System.Windows.Forms.TextBox();
            this.txtWholesaleDisc = new System.Windows.Forms.TextBox();
            this.ChkCancelOrder = new System.Windows.Forms.CheckBox();
            this.chkAdvance = new System.Windows.Forms.CheckBox();
            this.btncopyorder = new System.Windows.Forms.Button();
            this.btnUpdateColor = new System.Windows.Forms.Button();
            this.cmbCashBank = new System.Windows.Forms.ComboBox();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.txtRefAmt = new System.Windows.Forms.TextBox();
            this.txtChqno = new System.Windows.Forms.TextBox();
            this.dtpChequedate = new System.Windows.Forms.DateTimePicker();
            this.txtDrawnOn = new System.Windows.Forms.TextBox();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.txtColorId = new System.Windows.Forms.TextBox();
            this.btnTransaction = new System.Windows.Forms.Button();
            this.txtPcs = new System.Windows.Forms.TextBox();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // gbWork and groupBox2 hold no control: the code reads only their places (the lists
            // open beside them), so they stay hidden, or the theme stretches them over the entry.
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(10, 40);
            this.gbWork.Size = new System.Drawing.Size(10, 10);
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(10, 300);
            this.groupBox2.Size = new System.Drawing.Size(10, 10);
            this.groupBox2.Visible = false;
            this.Controls.Add(this.groupBox2);
            // panel1: the advance receipt, shown while chkAdvance is ticked
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(10, 222);
            this.panel1.Size = new System.Drawing.Size(1180, 56);
            this.panel1.Visible = false;
            this.Controls.Add(this.panel1);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 10);
            this.lblHeader.Size = new System.Drawing.Size(400, 22);
            this.lblHeader.Text = "SALES ORDER";
            this.Controls.Add(this.lblHeader);
            // txtPrefix
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Location = new System.Drawing.Point(10, 40);
            this.txtPrefix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPrefix);
            // txtAccNo
            this.txtAccNo.Name = "txtAccNo";
            this.txtAccNo.Location = new System.Drawing.Point(208, 40);
            this.txtAccNo.Size = new System.Drawing.Size(190, 22);
            this.txtAccNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccNo_KeyPress);
            this.Controls.Add(this.txtAccNo);
            // txtAcceptanceNo
            this.txtAcceptanceNo.Name = "txtAcceptanceNo";
            this.txtAcceptanceNo.Location = new System.Drawing.Point(406, 40);
            this.txtAcceptanceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtAcceptanceNo);
            // txtSuffix
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Location = new System.Drawing.Point(604, 40);
            this.txtSuffix.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSuffix);
            // dtpDate
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Location = new System.Drawing.Point(802, 40);
            this.dtpDate.Size = new System.Drawing.Size(190, 22);
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.Controls.Add(this.dtpDate);
            // txtorderNo
            this.txtorderNo.Name = "txtorderNo";
            this.txtorderNo.Location = new System.Drawing.Point(1000, 40);
            this.txtorderNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtorderNo);
            // dtpChallanDate
            this.dtpChallanDate.Name = "dtpChallanDate";
            this.dtpChallanDate.Location = new System.Drawing.Point(10, 66);
            this.dtpChallanDate.Size = new System.Drawing.Size(190, 22);
            this.dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.Controls.Add(this.dtpChallanDate);
            // alstCustomer
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.Location = new System.Drawing.Point(208, 66);
            this.alstCustomer.Size = new System.Drawing.Size(190, 22);
            this.alstCustomer.SelText = "";
            this.alstCustomer.Enter += new System.EventHandler(this.alstCustomer_Enter);
            this.alstCustomer.Leave += new System.EventHandler(this.alstCustomer_Leave);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.Controls.Add(this.alstCustomer);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(406, 66);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.alstAgent.Enter += new System.EventHandler(this.alstAgent_Enter);
            this.alstAgent.Leave += new System.EventHandler(this.alstAgent_Leave);
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            this.Controls.Add(this.alstAgent);
            // alstHaste
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.Location = new System.Drawing.Point(604, 66);
            this.alstHaste.Size = new System.Drawing.Size(190, 22);
            this.alstHaste.SelText = "";
            this.alstHaste.Enter += new System.EventHandler(this.alstHaste_Enter);
            this.alstHaste.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstHaste_ShowList);
            this.Controls.Add(this.alstHaste);
            // alstSalesMan
            this.alstSalesMan.Name = "alstSalesMan";
            this.alstSalesMan.Location = new System.Drawing.Point(802, 66);
            this.alstSalesMan.Size = new System.Drawing.Size(190, 22);
            this.alstSalesMan.SelText = "";
            this.alstSalesMan.Enter += new System.EventHandler(this.alstSalesMan_Enter);
            this.alstSalesMan.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstSalesMan_ShowList);
            this.alstSalesMan.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstSalesMan_SelIndexChanged);
            this.Controls.Add(this.alstSalesMan);
            // txtSalesManPer
            this.txtSalesManPer.Name = "txtSalesManPer";
            this.txtSalesManPer.Location = new System.Drawing.Point(1000, 66);
            this.txtSalesManPer.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSalesManPer);
            // cmbSCommtype
            this.cmbSCommtype.Name = "cmbSCommtype";
            this.cmbSCommtype.Location = new System.Drawing.Point(10, 92);
            this.cmbSCommtype.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbSCommtype);
            // alstTransport
            this.alstTransport.Name = "alstTransport";
            this.alstTransport.Location = new System.Drawing.Point(208, 92);
            this.alstTransport.Size = new System.Drawing.Size(190, 22);
            this.alstTransport.SelText = "";
            this.alstTransport.Enter += new System.EventHandler(this.alstTransport_Enter);
            this.alstTransport.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstTransport_ShowList);
            this.Controls.Add(this.alstTransport);
            // txtDeliveryAt
            this.txtDeliveryAt.Name = "txtDeliveryAt";
            this.txtDeliveryAt.Location = new System.Drawing.Point(406, 92);
            this.txtDeliveryAt.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtDeliveryAt);
            // txtRemarks
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Location = new System.Drawing.Point(604, 92);
            this.txtRemarks.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRemarks);
            // txtpymtdays
            this.txtpymtdays.Name = "txtpymtdays";
            this.txtpymtdays.Location = new System.Drawing.Point(802, 92);
            this.txtpymtdays.Size = new System.Drawing.Size(190, 22);
            this.txtpymtdays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtdays_KeyPress);
            this.Controls.Add(this.txtpymtdays);
            // txtDiscDays
            this.txtDiscDays.Name = "txtDiscDays";
            this.txtDiscDays.Location = new System.Drawing.Point(1000, 92);
            this.txtDiscDays.Size = new System.Drawing.Size(190, 22);
            this.txtDiscDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscDays_KeyPress);
            this.Controls.Add(this.txtDiscDays);
            // txtpymtterms
            this.txtpymtterms.Name = "txtpymtterms";
            this.txtpymtterms.Location = new System.Drawing.Point(10, 118);
            this.txtpymtterms.Size = new System.Drawing.Size(190, 22);
            this.txtpymtterms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpymtterms_KeyPress);
            this.Controls.Add(this.txtpymtterms);
            // txtSpecialDisc
            this.txtSpecialDisc.Name = "txtSpecialDisc";
            this.txtSpecialDisc.Location = new System.Drawing.Point(208, 118);
            this.txtSpecialDisc.Size = new System.Drawing.Size(190, 22);
            this.txtSpecialDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecialDisc_KeyPress);
            this.Controls.Add(this.txtSpecialDisc);
            // txtWholesaleDisc
            this.txtWholesaleDisc.Name = "txtWholesaleDisc";
            this.txtWholesaleDisc.Location = new System.Drawing.Point(406, 118);
            this.txtWholesaleDisc.Size = new System.Drawing.Size(190, 22);
            this.txtWholesaleDisc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWholesaleDisc_KeyPress);
            this.Controls.Add(this.txtWholesaleDisc);
            // ChkCancelOrder
            this.ChkCancelOrder.Name = "ChkCancelOrder";
            this.ChkCancelOrder.Location = new System.Drawing.Point(604, 118);
            this.ChkCancelOrder.Size = new System.Drawing.Size(190, 22);
            this.ChkCancelOrder.Text = "Cancel Order";
            this.ChkCancelOrder.CheckedChanged += new System.EventHandler(this.ChkCancelOrder_CheckedChanged);
            this.Controls.Add(this.ChkCancelOrder);
            // chkAdvance
            this.chkAdvance.Name = "chkAdvance";
            this.chkAdvance.Location = new System.Drawing.Point(802, 118);
            this.chkAdvance.Size = new System.Drawing.Size(190, 22);
            this.chkAdvance.Text = "Advance";
            this.chkAdvance.CheckedChanged += new System.EventHandler(this.chkAdvance_CheckedChanged);
            this.Controls.Add(this.chkAdvance);
            // btncopyorder
            this.btncopyorder.Name = "btncopyorder";
            this.btncopyorder.Location = new System.Drawing.Point(1000, 118);
            this.btncopyorder.Size = new System.Drawing.Size(190, 22);
            this.btncopyorder.Text = "Copy Order";
            this.btncopyorder.Click += new System.EventHandler(this.btncopyorder_Click);
            this.Controls.Add(this.btncopyorder);
            // btnUpdateColor
            this.btnUpdateColor.Name = "btnUpdateColor";
            this.btnUpdateColor.Location = new System.Drawing.Point(10, 144);
            this.btnUpdateColor.Size = new System.Drawing.Size(190, 22);
            this.btnUpdateColor.Text = "Update Color";
            this.btnUpdateColor.Visible = false;
            this.btnUpdateColor.Click += new System.EventHandler(this.btnUpdateColor_Click);
            this.Controls.Add(this.btnUpdateColor);
            // cmbCashBank
            this.cmbCashBank.Name = "cmbCashBank";
            this.cmbCashBank.Location = new System.Drawing.Point(4, 4);
            this.cmbCashBank.Size = new System.Drawing.Size(160, 22);
            this.cmbCashBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            this.panel1.Controls.Add(this.cmbCashBank);
            // txtAmt
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Location = new System.Drawing.Point(172, 4);
            this.txtAmt.Size = new System.Drawing.Size(160, 22);
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            this.txtAmt.Leave += new System.EventHandler(this.txtAmt_Leave);
            this.panel1.Controls.Add(this.txtAmt);
            // txtRefAmt
            this.txtRefAmt.Name = "txtRefAmt";
            this.txtRefAmt.Location = new System.Drawing.Point(340, 4);
            this.txtRefAmt.Size = new System.Drawing.Size(160, 22);
            this.txtRefAmt.ReadOnly = true;
            this.panel1.Controls.Add(this.txtRefAmt);
            // txtChqno
            this.txtChqno.Name = "txtChqno";
            this.txtChqno.Location = new System.Drawing.Point(508, 4);
            this.txtChqno.Size = new System.Drawing.Size(160, 22);
            this.panel1.Controls.Add(this.txtChqno);
            // dtpChequedate
            this.dtpChequedate.Name = "dtpChequedate";
            this.dtpChequedate.Location = new System.Drawing.Point(676, 4);
            this.dtpChequedate.Size = new System.Drawing.Size(160, 22);
            this.dtpChequedate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.panel1.Controls.Add(this.dtpChequedate);
            // txtDrawnOn
            this.txtDrawnOn.Name = "txtDrawnOn";
            this.txtDrawnOn.Location = new System.Drawing.Point(844, 4);
            this.txtDrawnOn.Size = new System.Drawing.Size(160, 22);
            this.txtDrawnOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDrawnOn_KeyDown);
            this.panel1.Controls.Add(this.txtDrawnOn);
            // txtBranch
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Location = new System.Drawing.Point(1012, 4);
            this.txtBranch.Size = new System.Drawing.Size(160, 22);
            this.txtBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranch_KeyDown);
            this.panel1.Controls.Add(this.txtBranch);
            // cmbGroup
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Location = new System.Drawing.Point(10, 300);
            this.cmbGroup.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbGroup);
            // alstItem
            this.alstItem.Name = "alstItem";
            this.alstItem.Location = new System.Drawing.Point(208, 300);
            this.alstItem.Size = new System.Drawing.Size(190, 22);
            this.alstItem.SelText = "";
            this.alstItem.Enter += new System.EventHandler(this.alstItem_Enter);
            this.alstItem.Leave += new System.EventHandler(this.alstItem_Leave);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            this.Controls.Add(this.alstItem);
            // txtBarCode
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Location = new System.Drawing.Point(406, 300);
            this.txtBarCode.Size = new System.Drawing.Size(190, 22);
            this.txtBarCode.Leave += new System.EventHandler(this.txtBarCode_Leave);
            this.Controls.Add(this.txtBarCode);
            // txtColor
            this.txtColor.Name = "txtColor";
            this.txtColor.Location = new System.Drawing.Point(604, 300);
            this.txtColor.Size = new System.Drawing.Size(190, 22);
            this.txtColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtColor_KeyDown);
            this.txtColor.Enter += new System.EventHandler(this.txtColor_Enter);
            this.Controls.Add(this.txtColor);
            // txtColorId
            this.txtColorId.Name = "txtColorId";
            this.txtColorId.Location = new System.Drawing.Point(802, 300);
            this.txtColorId.Size = new System.Drawing.Size(190, 22);
            this.txtColorId.Visible = false;
            this.Controls.Add(this.txtColorId);
            // btnTransaction
            this.btnTransaction.Name = "btnTransaction";
            this.btnTransaction.Location = new System.Drawing.Point(1000, 300);
            this.btnTransaction.Size = new System.Drawing.Size(190, 22);
            this.btnTransaction.Text = "Size";
            this.btnTransaction.Click += new System.EventHandler(this.btnTransaction_Click);
            this.Controls.Add(this.btnTransaction);
            // txtPcs
            this.txtPcs.Name = "txtPcs";
            this.txtPcs.Location = new System.Drawing.Point(10, 326);
            this.txtPcs.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPcs);
            // txtRate
            this.txtRate.Name = "txtRate";
            this.txtRate.Location = new System.Drawing.Point(208, 326);
            this.txtRate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRate);
            // btnAdd
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(406, 326);
            this.btnAdd.Size = new System.Drawing.Size(190, 22);
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 356);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 400);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            this.Controls.Add(this.dataGridView1);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(10, 764);
            this.btnSave.Size = new System.Drawing.Size(190, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(208, 764);
            this.btnCancel.Size = new System.Drawing.Size(190, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // frmSalesOrderZENVATECNew
            // Scrolls to the boxes and Save that a smaller main window leaves below or right of it.
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.KeyPreview = true;
            this.Name = "frmSalesOrderZENVATECNew";
            this.Text = "Sales Order";
            this.Activated += new System.EventHandler(this.frmSalesOrderZENVATECNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesOrderZENVATECNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesOrderZENVATECNew_KeyPress);
            this.Load += new System.EventHandler(this.frmSalesOrderZENVATECNew_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtAccNo;
        private System.Windows.Forms.TextBox txtAcceptanceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtorderNo;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private ObbeNix.ObbeNixGrid alstAgent;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstSalesMan;
        private System.Windows.Forms.TextBox txtSalesManPer;
        private System.Windows.Forms.ComboBox cmbSCommtype;
        private ObbeNix.ObbeNixGrid alstTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.TextBox txtDiscDays;
        private System.Windows.Forms.TextBox txtpymtterms;
        private System.Windows.Forms.TextBox txtSpecialDisc;
        private System.Windows.Forms.TextBox txtWholesaleDisc;
        private System.Windows.Forms.CheckBox ChkCancelOrder;
        private System.Windows.Forms.CheckBox chkAdvance;
        private System.Windows.Forms.Button btncopyorder;
        private System.Windows.Forms.Button btnUpdateColor;
        private System.Windows.Forms.ComboBox cmbCashBank;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.TextBox txtRefAmt;
        private System.Windows.Forms.TextBox txtChqno;
        private System.Windows.Forms.DateTimePicker dtpChequedate;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.TextBox txtColorId;
        private System.Windows.Forms.Button btnTransaction;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
