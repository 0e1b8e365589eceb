// No piece of frmInvoiceAgencyNKAList1 holds InitializeComponent: this one creates the controls its code uses,
// laid out plainly, with the handlers its code holds.
namespace ABM_6.Forms.Invoice
{
    partial class frmInvoiceAgencyNKAList1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.lblAgent = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbStation = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCustRefNo = new System.Windows.Forms.TextBox();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceagencyList = new System.Windows.Forms.Button();
            this.cmbDate = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnSuppDueList = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CmbPaidType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblcustomer = new System.Windows.Forms.Label();
            this.lblPartyCust = new System.Windows.Forms.Label();
            this.lblSupParty = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.txtPaymentDays = new System.Windows.Forms.TextBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.btnUpdateComm = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.txtBaleNoTran = new System.Windows.Forms.TextBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSMSSeviceNew = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDiscPer = new System.Windows.Forms.TextBox();
            this.alstCustomer1 = new FendeVan.FendeVan();
            this.alstCustParty1 = new FendeVan.FendeVan();
            this.alstSupplierParty1 = new FendeVan.FendeVan();
            this.alstSupplier1 = new FendeVan.FendeVan();
            this.txtInvCategory = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtctperson1 = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.btnCreateRefNo = new System.Windows.Forms.Button();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // the handlers frmInvoiceAgencyNKAList1.PrintReportsAndSms.cs holds
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
            this.CmbPaidType.SelectedIndexChanged += new System.EventHandler(this.CmbPaidType_SelectedIndexChanged);
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(10, 10);
            this.btnCancel.Size = new System.Drawing.Size(190, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);
            // gbWork
            this.gbWork.Name = "gbWork";
            this.gbWork.Location = new System.Drawing.Point(208, 10);
            this.gbWork.Size = new System.Drawing.Size(190, 22);
            this.gbWork.Text = "Work";
            // Holds no control here: the theme sizes it as the work area (the lists pop up from its place) over the boxes.
            this.gbWork.Visible = false;
            this.Controls.Add(this.gbWork);
            // btnEdit
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Location = new System.Drawing.Point(406, 10);
            this.btnEdit.Size = new System.Drawing.Size(190, 22);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            // btnPrint
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Location = new System.Drawing.Point(604, 10);
            this.btnPrint.Size = new System.Drawing.Size(190, 22);
            this.btnPrint.Text = "Print";
            this.Controls.Add(this.btnPrint);
            // btnDelete
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Location = new System.Drawing.Point(802, 10);
            this.btnDelete.Size = new System.Drawing.Size(190, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            // pnlFooter
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Location = new System.Drawing.Point(1000, 10);
            this.pnlFooter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlFooter);
            // lblHeader
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Location = new System.Drawing.Point(10, 36);
            this.lblHeader.Size = new System.Drawing.Size(190, 22);
            this.lblHeader.Text = "Header";
            this.Controls.Add(this.lblHeader);
            // pnlHeader
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Location = new System.Drawing.Point(208, 36);
            this.pnlHeader.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.pnlHeader);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(406, 36);
            this.label6.Size = new System.Drawing.Size(190, 22);
            this.label6.Text = "6";
            this.Controls.Add(this.label6);
            // txtFilter
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Location = new System.Drawing.Point(604, 36);
            this.txtFilter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtFilter);
            // gbMain
            this.gbMain.Name = "gbMain";
            this.gbMain.Location = new System.Drawing.Point(802, 36);
            this.gbMain.Size = new System.Drawing.Size(190, 22);
            this.gbMain.Text = "Main";
            // Holds no control here: the theme stretches it over the whole form, in front of the boxes.
            this.gbMain.Visible = false;
            this.Controls.Add(this.gbMain);
            // cmbFilter
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Location = new System.Drawing.Point(1000, 36);
            this.cmbFilter.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbFilter);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(10, 62);
            this.label7.Size = new System.Drawing.Size(190, 22);
            this.label7.Text = "7";
            this.Controls.Add(this.label7);
            // btnFilter
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Location = new System.Drawing.Point(208, 62);
            this.btnFilter.Size = new System.Drawing.Size(190, 22);
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.Controls.Add(this.btnFilter);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(406, 62);
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.Text = "1";
            this.Controls.Add(this.label1);
            // btnView
            this.btnView.Name = "btnView";
            this.btnView.Location = new System.Drawing.Point(604, 62);
            this.btnView.Size = new System.Drawing.Size(190, 22);
            this.btnView.Text = "View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.Controls.Add(this.btnView);
            // alstAgent
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.Location = new System.Drawing.Point(802, 62);
            this.alstAgent.Size = new System.Drawing.Size(190, 22);
            this.alstAgent.SelText = "";
            this.Controls.Add(this.alstAgent);
            // lblAgent
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Location = new System.Drawing.Point(1000, 62);
            this.lblAgent.Size = new System.Drawing.Size(190, 22);
            this.lblAgent.Text = "Agent";
            this.Controls.Add(this.lblAgent);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(10, 88);
            this.label10.Size = new System.Drawing.Size(190, 22);
            this.label10.Text = "10";
            this.Controls.Add(this.label10);
            // cmbStation
            this.cmbStation.Name = "cmbStation";
            this.cmbStation.Location = new System.Drawing.Point(208, 88);
            this.cmbStation.Size = new System.Drawing.Size(190, 22);
            this.cmbStation.SelectedIndexChanged += new System.EventHandler(this.cmbStation_SelectedIndexChanged);
            this.Controls.Add(this.cmbStation);
            // amPeriod
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Location = new System.Drawing.Point(406, 88);
            this.amPeriod.Size = new System.Drawing.Size(190, 22);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.Controls.Add(this.amPeriod);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(604, 88);
            this.label3.Size = new System.Drawing.Size(190, 22);
            this.label3.Text = "3";
            this.Controls.Add(this.label3);
            // txtInvoiceNo
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Location = new System.Drawing.Point(802, 88);
            this.txtInvoiceNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtInvoiceNo);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(1000, 88);
            this.label8.Size = new System.Drawing.Size(190, 22);
            this.label8.Text = "8";
            this.Controls.Add(this.label8);
            // txtAmountFrom
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Location = new System.Drawing.Point(10, 114);
            this.txtAmountFrom.Size = new System.Drawing.Size(190, 22);
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            this.Controls.Add(this.txtAmountFrom);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(208, 114);
            this.label4.Size = new System.Drawing.Size(190, 22);
            this.label4.Text = "4";
            this.Controls.Add(this.label4);
            // txtLrNo
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Location = new System.Drawing.Point(406, 114);
            this.txtLrNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtLrNo);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(604, 114);
            this.label9.Size = new System.Drawing.Size(190, 22);
            this.label9.Text = "9";
            this.Controls.Add(this.label9);
            // txtAmountTo
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Location = new System.Drawing.Point(802, 114);
            this.txtAmountTo.Size = new System.Drawing.Size(190, 22);
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            this.Controls.Add(this.txtAmountTo);
            // txtTransport
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Location = new System.Drawing.Point(1000, 114);
            this.txtTransport.Size = new System.Drawing.Size(190, 22);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.Controls.Add(this.txtTransport);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 140);
            this.label11.Size = new System.Drawing.Size(190, 22);
            this.label11.Text = "11";
            this.Controls.Add(this.label11);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(208, 140);
            this.label12.Size = new System.Drawing.Size(190, 22);
            this.label12.Text = "12";
            this.Controls.Add(this.label12);
            // txtCustRefNo
            this.txtCustRefNo.Name = "txtCustRefNo";
            this.txtCustRefNo.Location = new System.Drawing.Point(406, 140);
            this.txtCustRefNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtCustRefNo);
            // btnInvoiceList
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Location = new System.Drawing.Point(604, 140);
            this.btnInvoiceList.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceList.Text = "InvoiceList";
            this.btnInvoiceList.Click += new System.EventHandler(this.btnInvoiceList_Click);
            this.Controls.Add(this.btnInvoiceList);
            // btnInvoiceagencyList
            this.btnInvoiceagencyList.Name = "btnInvoiceagencyList";
            this.btnInvoiceagencyList.Location = new System.Drawing.Point(802, 140);
            this.btnInvoiceagencyList.Size = new System.Drawing.Size(190, 22);
            this.btnInvoiceagencyList.Text = "InvoiceagencyList";
            this.btnInvoiceagencyList.Click += new System.EventHandler(this.btnInvoiceagencyList_Click);
            this.Controls.Add(this.btnInvoiceagencyList);
            // cmbDate
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Location = new System.Drawing.Point(1000, 140);
            this.cmbDate.Size = new System.Drawing.Size(190, 22);
            this.cmbDate.SelectedIndexChanged += new System.EventHandler(this.cmbDate_SelectedIndexChanged);
            this.Controls.Add(this.cmbDate);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(10, 166);
            this.label13.Size = new System.Drawing.Size(190, 22);
            this.label13.Text = "13";
            this.Controls.Add(this.label13);
            // btnDueList
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Location = new System.Drawing.Point(208, 166);
            this.btnDueList.Size = new System.Drawing.Size(190, 22);
            this.btnDueList.Text = "DueList";
            this.Controls.Add(this.btnDueList);
            // btnSuppDueList
            this.btnSuppDueList.Name = "btnSuppDueList";
            this.btnSuppDueList.Location = new System.Drawing.Point(406, 166);
            this.btnSuppDueList.Size = new System.Drawing.Size(190, 22);
            this.btnSuppDueList.Text = "SuppDueList";
            this.Controls.Add(this.btnSuppDueList);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(604, 166);
            this.label14.Size = new System.Drawing.Size(190, 22);
            this.label14.Text = "14";
            this.Controls.Add(this.label14);
            // txtCity
            this.txtCity.Name = "txtCity";
            this.txtCity.Location = new System.Drawing.Point(802, 166);
            this.txtCity.Size = new System.Drawing.Size(190, 22);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            this.Controls.Add(this.txtCity);
            // chkSelectAll
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Location = new System.Drawing.Point(1000, 166);
            this.chkSelectAll.Size = new System.Drawing.Size(190, 22);
            this.chkSelectAll.Text = "SelectAll";
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.Controls.Add(this.chkSelectAll);
            // cmbPrintList
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Location = new System.Drawing.Point(10, 192);
            this.cmbPrintList.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.cmbPrintList);
            // rbtnWithAdd
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Location = new System.Drawing.Point(208, 192);
            this.rbtnWithAdd.Size = new System.Drawing.Size(190, 22);
            this.rbtnWithAdd.Text = "tnWithAdd";
            this.Controls.Add(this.rbtnWithAdd);
            // rbtnWithoutAdd
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(406, 192);
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(190, 22);
            this.rbtnWithoutAdd.Text = "tnWithoutAdd";
            this.Controls.Add(this.rbtnWithoutAdd);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(604, 192);
            this.label5.Size = new System.Drawing.Size(190, 22);
            this.label5.Text = "5";
            this.Controls.Add(this.label5);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(802, 192);
            this.label2.Size = new System.Drawing.Size(190, 22);
            this.label2.Text = "2";
            this.Controls.Add(this.label2);
            // CmbPaidType
            this.CmbPaidType.Name = "CmbPaidType";
            this.CmbPaidType.Location = new System.Drawing.Point(1000, 192);
            this.CmbPaidType.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.CmbPaidType);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(10, 218);
            this.label15.Size = new System.Drawing.Size(190, 22);
            this.label15.Text = "15";
            this.Controls.Add(this.label15);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(208, 218);
            this.label16.Size = new System.Drawing.Size(190, 22);
            this.label16.Text = "16";
            this.Controls.Add(this.label16);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(406, 218);
            this.label18.Size = new System.Drawing.Size(190, 22);
            this.label18.Text = "18";
            this.Controls.Add(this.label18);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(604, 218);
            this.label17.Size = new System.Drawing.Size(190, 22);
            this.label17.Text = "17";
            this.Controls.Add(this.label17);
            // lblcustomer
            this.lblcustomer.Name = "lblcustomer";
            this.lblcustomer.Location = new System.Drawing.Point(802, 218);
            this.lblcustomer.Size = new System.Drawing.Size(190, 22);
            this.lblcustomer.Text = "customer";
            this.Controls.Add(this.lblcustomer);
            // lblPartyCust
            this.lblPartyCust.Name = "lblPartyCust";
            this.lblPartyCust.Location = new System.Drawing.Point(1000, 218);
            this.lblPartyCust.Size = new System.Drawing.Size(190, 22);
            this.lblPartyCust.Text = "PartyCust";
            this.Controls.Add(this.lblPartyCust);
            // lblSupParty
            this.lblSupParty.Name = "lblSupParty";
            this.lblSupParty.Location = new System.Drawing.Point(10, 244);
            this.lblSupParty.Size = new System.Drawing.Size(190, 22);
            this.lblSupParty.Text = "SupParty";
            this.Controls.Add(this.lblSupParty);
            // lblSupplier
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Location = new System.Drawing.Point(208, 244);
            this.lblSupplier.Size = new System.Drawing.Size(190, 22);
            this.lblSupplier.Text = "Supplier";
            this.Controls.Add(this.lblSupplier);
            // txtSerch
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(406, 244);
            this.txtSerch.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtSerch);
            // imgSerch
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Location = new System.Drawing.Point(604, 244);
            this.imgSerch.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.imgSerch);
            // dtpDueDate
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Location = new System.Drawing.Point(802, 244);
            this.dtpDueDate.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.dtpDueDate);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(1000, 244);
            this.label19.Size = new System.Drawing.Size(190, 22);
            this.label19.Text = "19";
            this.Controls.Add(this.label19);
            // txtPaymentDays
            this.txtPaymentDays.Name = "txtPaymentDays";
            this.txtPaymentDays.Location = new System.Drawing.Point(10, 270);
            this.txtPaymentDays.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtPaymentDays);
            // CmbUser
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Location = new System.Drawing.Point(208, 270);
            this.CmbUser.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.CmbUser);
            // gbWork1
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Location = new System.Drawing.Point(406, 270);
            this.gbWork1.Size = new System.Drawing.Size(190, 22);
            this.gbWork1.Text = "Work1";
            this.Controls.Add(this.gbWork1);
            // btnUpdateComm
            this.btnUpdateComm.Name = "btnUpdateComm";
            this.btnUpdateComm.Location = new System.Drawing.Point(604, 270);
            this.btnUpdateComm.Size = new System.Drawing.Size(190, 22);
            this.btnUpdateComm.Text = "UpdateComm";
            this.btnUpdateComm.Click += new System.EventHandler(this.btnUpdateComm_Click);
            this.Controls.Add(this.btnUpdateComm);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(802, 270);
            this.label21.Size = new System.Drawing.Size(190, 22);
            this.label21.Text = "21";
            this.Controls.Add(this.label21);
            // txtBaleNoTran
            this.txtBaleNoTran.Name = "txtBaleNoTran";
            this.txtBaleNoTran.Location = new System.Drawing.Point(1000, 270);
            this.txtBaleNoTran.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtBaleNoTran);
            // chkshowLastyer
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Location = new System.Drawing.Point(10, 296);
            this.chkshowLastyer.Size = new System.Drawing.Size(190, 22);
            this.chkshowLastyer.Text = "showLastyer";
            this.Controls.Add(this.chkshowLastyer);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(208, 296);
            this.label23.Size = new System.Drawing.Size(190, 22);
            this.label23.Text = "23";
            this.Controls.Add(this.label23);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(406, 296);
            this.label22.Size = new System.Drawing.Size(190, 22);
            this.label22.Text = "22";
            this.Controls.Add(this.label22);
            // button1
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(604, 296);
            this.button1.Size = new System.Drawing.Size(190, 22);
            this.button1.Text = "Print Report";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.Controls.Add(this.button1);
            // btnSMSSeviceNew
            this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            this.btnSMSSeviceNew.Location = new System.Drawing.Point(802, 296);
            this.btnSMSSeviceNew.Size = new System.Drawing.Size(190, 22);
            this.btnSMSSeviceNew.Text = "SMSSeviceNew";
            this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
            this.Controls.Add(this.btnSMSSeviceNew);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(1000, 296);
            this.groupBox1.Size = new System.Drawing.Size(190, 22);
            this.groupBox1.Text = " ";
            this.Controls.Add(this.groupBox1);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(10, 322);
            this.label25.Size = new System.Drawing.Size(190, 22);
            this.label25.Text = "25";
            this.Controls.Add(this.label25);
            // txtDiscPer
            this.txtDiscPer.Name = "txtDiscPer";
            this.txtDiscPer.Location = new System.Drawing.Point(208, 322);
            this.txtDiscPer.Size = new System.Drawing.Size(190, 22);
            this.txtDiscPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscPer_KeyPress);
            this.Controls.Add(this.txtDiscPer);
            // alstCustomer1
            this.alstCustomer1.Name = "alstCustomer1";
            this.alstCustomer1.Location = new System.Drawing.Point(406, 322);
            this.alstCustomer1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstCustomer1);
            // alstCustParty1
            this.alstCustParty1.Name = "alstCustParty1";
            this.alstCustParty1.Location = new System.Drawing.Point(604, 322);
            this.alstCustParty1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstCustParty1);
            // alstSupplierParty1
            this.alstSupplierParty1.Name = "alstSupplierParty1";
            this.alstSupplierParty1.Location = new System.Drawing.Point(802, 322);
            this.alstSupplierParty1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstSupplierParty1);
            // alstSupplier1
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.Location = new System.Drawing.Point(1000, 322);
            this.alstSupplier1.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.alstSupplier1);
            // txtInvCategory
            this.txtInvCategory.Name = "txtInvCategory";
            this.txtInvCategory.Location = new System.Drawing.Point(10, 348);
            this.txtInvCategory.Size = new System.Drawing.Size(190, 22);
            this.txtInvCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInvCategory_KeyDown);
            this.txtInvCategory.TextChanged += new System.EventHandler(this.txtInvCategory_TextChanged);
            this.Controls.Add(this.txtInvCategory);
            // label35
            this.label35.Name = "label35";
            this.label35.Location = new System.Drawing.Point(208, 348);
            this.label35.Size = new System.Drawing.Size(190, 22);
            this.label35.Text = "35";
            this.Controls.Add(this.label35);
            // txtctperson1
            this.txtctperson1.Name = "txtctperson1";
            this.txtctperson1.Location = new System.Drawing.Point(406, 348);
            this.txtctperson1.Size = new System.Drawing.Size(190, 22);
            this.txtctperson1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtctperson1_KeyDown);
            this.txtctperson1.TextChanged += new System.EventHandler(this.txtctperson1_TextChanged);
            this.Controls.Add(this.txtctperson1);
            // label34
            this.label34.Name = "label34";
            this.label34.Location = new System.Drawing.Point(604, 348);
            this.label34.Size = new System.Drawing.Size(190, 22);
            this.label34.Text = "34";
            this.Controls.Add(this.label34);
            // btnCreateRefNo
            this.btnCreateRefNo.Name = "btnCreateRefNo";
            this.btnCreateRefNo.Location = new System.Drawing.Point(802, 348);
            this.btnCreateRefNo.Size = new System.Drawing.Size(190, 22);
            this.btnCreateRefNo.Text = "CreateRefNo";
            this.btnCreateRefNo.Click += new System.EventHandler(this.btnCreateRefNo_Click);
            this.Controls.Add(this.btnCreateRefNo);
            // lblRefNo
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Location = new System.Drawing.Point(1000, 348);
            this.lblRefNo.Size = new System.Drawing.Size(190, 22);
            this.lblRefNo.Text = "RefNo";
            this.Controls.Add(this.lblRefNo);
            // txtRefNo
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Location = new System.Drawing.Point(10, 374);
            this.txtRefNo.Size = new System.Drawing.Size(190, 22);
            this.Controls.Add(this.txtRefNo);
            // dataGridView1
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Location = new System.Drawing.Point(10, 414);
            this.dataGridView1.Size = new System.Drawing.Size(1180, 260);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.Controls.Add(this.dataGridView1);
            // frmInvoiceAgencyNKAList1
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.KeyPreview = true;
            this.Name = "frmInvoiceAgencyNKAList1";
            this.Text = "Invoice";
            this.Activated += new System.EventHandler(this.frmInvoiceAgencyNKAList1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoiceAgencyNKAList1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmInvoiceAgencyNKAList1_KeyPress);
            this.Load += new System.EventHandler(this.frmInvoiceAgencyNKAList1_Load);
            this.alstSupplier1.SelIndexChanged += this.alstSupplier1_SelIndexChanged;
            this.alstAgent.SelIndexChanged += this.alstAgent_SelIndexChanged;
            this.alstAgent.ShowList += this.alstAgent_ShowList;
            this.alstCustParty1.ShowList += this.alstCustParty1_ShowList;
            this.alstCustomer1.ShowList += this.alstCustomer1_ShowList;
            this.alstSupplierParty1.ShowList += this.alstSupplierParty1_ShowList;
            this.alstSupplier1.ShowList += this.alstSupplier1_ShowList;
            this.alstCustParty1.SelIndexChanged += this.alstCustParty1_SelIndexChanged;
            this.alstCustomer1.SelIndexChanged += this.alstCustomer1_SelIndexChanged;
            this.alstSupplierParty1.SelIndexChanged += this.alstSupplierParty1_SelIndexChanged;
            this.ResumeLayout(false);
        }
    }
}
