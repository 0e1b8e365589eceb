// The controls of the size-grid GST sales entry frmGInvoiceRESNew (declared in frmGInvoiceRESNew.FieldsAndConstructor.cs),
// laid out as its twin, the purchase return frmGPRRESNew, with the sales boxes that twin lacks.
using ObbeNix;
using System.Windows.Forms;
namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceRESNew : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			chkPrintPreview = new CheckBox();
			label21 = new Label();
			txtDistanceMaster = new TextBox();
			label26 = new Label();
			txtDeliveryAt = new TextBox();
			label27 = new Label();
			txtFlatDiscount = new TextBox();
			txtRate2 = new TextBox();
			label54 = new Label();
			lblRcvd = new Label();
			txtRcvdAmt = new TextBox();
			cmbSales = new ComboBox();
			btnCancel = new Button();
			btnSave = new Button();
			pnlHeader = new Panel();
			txtStrInvNo = new TextBox();
			lblHeader = new Label();
			cmbSCommtype = new ComboBox();
			txtCity = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(381, 13),
				Name = "txtCity",
				Size = new System.Drawing.Size(109, 24),
				TabIndex = 105,
				Visible = false
			};
			gbWork = new GroupBox();
			label6 = new Label();
			label10 = new Label();
			txtTransport = new TextBox();
			txtGStateCode = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(441, 12),
				Name = "txtGStateCode",
				Size = new System.Drawing.Size(49, 24),
				TabIndex = 272
			};
			txtTransportDetail = new TextBox();
			label41 = new Label();
			cmbInvType = new ComboBox();
			cmbtaxtype = new ComboBox();
			label32 = new Label();
			groupBox2 = new GroupBox();
			label33 = new Label();
			txtP = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(934, 266),
				Name = "txtP",
				Size = new System.Drawing.Size(62, 24),
				TabIndex = 182
			};
			txtMRP = new TextBox();
			txtTotal = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(895, 295),
				Name = "txtTotal",
				Size = new System.Drawing.Size(101, 24),
				TabIndex = 183
			};
			txtItemdesc = new TextBox() {
				Location = new System.Drawing.Point(113, 71),
				MaxLength = 8,
				Name = "txtItemdesc",
				ReadOnly = true,
				Size = new System.Drawing.Size(59, 24),
				TabIndex = 13
			};
			label7 = new Label();
			txtItemDecPer = new TextBox();
			label29 = new Label();
			label31 = new Label();
			txtRate1 = new TextBox();
			label25 = new Label();
			alstHSNCode = new ObbeNixHSN() {
				Location = new System.Drawing.Point(526, 28),
				Name = "alstHSNCode",
				SelId = 0,
				SelText = "",
				Size = new System.Drawing.Size(114, 24),
				TabIndex = 4
			};
			label50 = new Label();
			txtTotalGST = new TextBox() {
				Location = new System.Drawing.Point(821, 71),
				MaxLength = 8,
				Name = "txtTotalGST",
				ReadOnly = true,
				Size = new System.Drawing.Size(79, 24),
				TabIndex = 26,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center,
				Visible = false
			};
			txtNetAmt = new TextBox() {
				Location = new System.Drawing.Point(858, 71),
				MaxLength = 8,
				Name = "txtNetAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(87, 24),
				TabIndex = 27,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center
			};
			label24 = new Label();
			label42 = new Label();
			txtigstAmt = new TextBox() {
				Location = new System.Drawing.Point(798, 71),
				MaxLength = 8,
				Name = "txtigstAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(59, 24),
				TabIndex = 25,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center
			};
			label44 = new Label();
			txtIgstPer = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(750, 71),
				MaxLength = 8,
				Name = "txtIgstPer",
				Size = new System.Drawing.Size(47, 24),
				TabIndex = 24,
				TextAlign = HorizontalAlignment.Center
			};
			label46 = new Label();
			label45 = new Label();
			txtsgstAmt = new TextBox() {
				Location = new System.Drawing.Point(690, 71),
				MaxLength = 8,
				Name = "txtsgstAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(59, 24),
				TabIndex = 23,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center
			};
			lbltaxPer = new Label();
			txtcgstAmt = new TextBox() {
				Location = new System.Drawing.Point(582, 71),
				MaxLength = 8,
				Name = "txtcgstAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(59, 24),
				TabIndex = 21,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center
			};
			txtsgstper = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(642, 71),
				MaxLength = 8,
				Name = "txtsgstper",
				Size = new System.Drawing.Size(47, 24),
				TabIndex = 22,
				TextAlign = HorizontalAlignment.Center
			};
			lblVatPer = new Label();
			txtcgstper = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(534, 71),
				MaxLength = 8,
				Name = "txtcgstper",
				Size = new System.Drawing.Size(47, 24),
				TabIndex = 20,
				TextAlign = HorizontalAlignment.Center
			};
			label47 = new Label();
			txtTaxableAmt = new TextBox() {
				Location = new System.Drawing.Point(467, 71),
				MaxLength = 8,
				Name = "txtTaxableAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(66, 24),
				TabIndex = 19,
				TabStop = false,
				TextAlign = HorizontalAlignment.Center
			};
			txtDiscAmt = new TextBox() {
				Location = new System.Drawing.Point(285, 71),
				MaxLength = 8,
				Name = "txtDiscAmt",
				ReadOnly = true,
				Size = new System.Drawing.Size(59, 24),
				TabIndex = 16,
				TextAlign = HorizontalAlignment.Right
			};
			label48 = new Label();
			txtDiscper = new TextBox() {
				Location = new System.Drawing.Point(237, 71),
				MaxLength = 8,
				Name = "txtDiscper",
				Size = new System.Drawing.Size(47, 24),
				TabIndex = 15,
				TextAlign = HorizontalAlignment.Center
			};
			label49 = new Label();
			label30 = new Label();
			btnTransaction = new Button();
			txtmtrs = new TextBox();
			txtColorId = new TextBox() {
				Location = new System.Drawing.Point(664, 28),
				Name = "txtColorId",
				ScrollBars = ScrollBars.Vertical,
				Size = new System.Drawing.Size(79, 24),
				TabIndex = 6,
				Visible = false
			};
			cmbPCSMtrs = new ComboBox();
			label28 = new Label();
			label12 = new Label();
			dataGridView1 = new DataGridView();
			txtBarCode = new TextBox();
			btnAdd = new Button();
			txtColor = new TextBox();
			label15 = new Label();
			label14 = new Label();
			label16 = new Label();
			cmbGroup = new ComboBox();
			txtRate = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(345, 71),
				Name = "txtRate",
				Size = new System.Drawing.Size(63, 24),
				TabIndex = 17,
				TextAlign = HorizontalAlignment.Right
			};
			label22 = new Label();
			txtPcs = new TextBox();
			txtItemName = new TextBox() {
				Location = new System.Drawing.Point(257, 28),
				Name = "txtItemName",
				ScrollBars = ScrollBars.Vertical,
				Size = new System.Drawing.Size(187, 24),
				TabIndex = 2,
				Visible = false
			};
			alstItem = new WeldanoItemListGrid() {
				Location = new System.Drawing.Point(257, 28),
				Name = "alstItem",
				SelGroup = "",
				SelGroupId = 0,
				SelId = 0,
				SelStrIds = "",
				SelStrNames = "",
				SelText = "",
				Size = new System.Drawing.Size(187, 22),
				TabIndex = 2
			};
			alstAgent = new ObbeNixGrid() {
				Location = new System.Drawing.Point(578, 36),
				Name = "alstAgent",
				SelId = 0,
				SelText = "",
				Size = new System.Drawing.Size(210, 22),
				TabIndex = 25
			};
			alstHaste = new ObbeNixGrid() {
				Location = new System.Drawing.Point(578, 61),
				Name = "alstHaste",
				SelId = 0,
				SelText = "",
				Size = new System.Drawing.Size(210, 22),
				TabIndex = 27
			};
			label23 = new Label();
			txtNoOfBales = new TextBox() {
				Location = new System.Drawing.Point(722, 110),
				Name = "txtNoOfBales",
				Size = new System.Drawing.Size(66, 24),
				TabIndex = 30
			};
			label19 = new Label();
			dtpOrderDate = new DateTimePicker() {
				CustomFormat = "dd/MM/yyyy-dddd",
				Format = DateTimePickerFormat.Custom,
				Location = new System.Drawing.Point(328, 88),
				Name = "dtpOrderDate",
				Size = new System.Drawing.Size(162, 24),
				TabIndex = 12
			};
			txtOrderNo = new TextBox();
			label17 = new Label();
			label18 = new Label();
			txtBaleNo = new TextBox();
			label20 = new Label();
			label43 = new Label();
			alstcustomerNew = new ObbeNixGrid() {
				Location = new System.Drawing.Point(114, 13),
				Name = "alstcustomerNew",
				SelId = 0,
				SelText = "",
				Size = new System.Drawing.Size(266, 22),
				TabIndex = 1
			};
			txtAgentComPer = new TextBox();
			txtCustClosing = new TextBox() {
				Enabled = false,
				Location = new System.Drawing.Point(381, 12),
				Name = "txtCustClosing",
				Size = new System.Drawing.Size(109, 24),
				TabIndex = 2,
				Visible = false
			};
			txtpymtdays = new TextBox();
			label13 = new Label();
			cmbCashCredit = new ComboBox();
			label8 = new Label();
			txtRemarks = new TextBox();
			dtpChallanDate = new DateTimePicker() {
				CustomFormat = "dd/MM/yyyy",
				Format = DateTimePickerFormat.Custom,
				Location = new System.Drawing.Point(192, 113),
				Name = "dtpChallanDate",
				Size = new System.Drawing.Size(89, 24),
				TabIndex = 14
			};
			dtpLrDate = new DateTimePicker() {
				CustomFormat = "dd/MM/yyyy",
				Format = DateTimePickerFormat.Custom,
				Location = new System.Drawing.Point(401, 113),
				Name = "dtpLrDate",
				Size = new System.Drawing.Size(89, 24),
				TabIndex = 16
			};
			dtpDate = new DateTimePicker() {
				CustomFormat = "dd/MM/yyyy-dddd",
				Format = DateTimePickerFormat.Custom,
				Location = new System.Drawing.Point(328, 36),
				Name = "dtpDate",
				Size = new System.Drawing.Size(162, 24),
				TabIndex = 8
			};
			txtChallanNo = new TextBox();
			txtLrNo = new TextBox();
			txtInvNo = new TextBox();
			txtInvoiceNo = new TextBox();
			txtSuffix = new TextBox();
			txtPrefix = new TextBox();
			label11 = new Label();
			label9 = new Label();
			label5 = new Label();
			label4 = new Label();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			chkIsIGST = new CheckBox() {
				AutoSize = true,
				Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold),
				Location = new System.Drawing.Point(540, 10),
				Name = "chkIsIGST",
				Size = new System.Drawing.Size(112, 21),
				TabIndex = 177,
				Text = "Export Invoice",
				UseVisualStyleBackColor = true,
				Visible = false
			};
			pnlFooter = new Panel();
			cmbRegisterd = new ComboBox();
			gbMain = new GroupBox();
			weldanoItemListGrid1 = new WeldanoItemListGrid() {
				Location = new System.Drawing.Point(119, 29),
				Name = "weldanoItemListGrid1",
				SelGroup = "",
				SelGroupId = 0,
				SelId = 0,
				SelStrIds = "",
				SelStrNames = "",
				SelText = "",
				Size = new System.Drawing.Size(165, 22),
				TabIndex = 140
			};
			txtDesign = new TextBox();
			lblDesign = new Label();
			pnlHeader.SuspendLayout();
			gbWork.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
			pnlFooter.SuspendLayout();
			gbMain.SuspendLayout();
			SuspendLayout();
			cmbSales.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbSales.FormattingEnabled = true;
			cmbSales.Location = new System.Drawing.Point(734, 12);
			cmbSales.Name = "cmbSales";
			cmbSales.Size = new System.Drawing.Size(131, 23);
			cmbSales.TabIndex = 21;
			cmbSales.SelectedIndexChanged += new System.EventHandler(cmbSales_SelectedIndexChanged);
			btnCancel.FlatStyle = FlatStyle.Flat;
			btnCancel.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnCancel.ForeColor = System.Drawing.Color.Purple;
			btnCancel.Location = new System.Drawing.Point(473, 5);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(61, 25);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "&Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			btnSave.FlatStyle = FlatStyle.Flat;
			btnSave.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnSave.ForeColor = System.Drawing.Color.Purple;
			btnSave.Location = new System.Drawing.Point(411, 5);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(61, 25);
			btnSave.TabIndex = 0;
			btnSave.Text = "&Save";
			btnSave.UseVisualStyleBackColor = true;
			btnSave.Click += new System.EventHandler(btnSave_Click);
			pnlHeader.BorderStyle = BorderStyle.FixedSingle;
			pnlHeader.Controls.Add(txtStrInvNo);
			pnlHeader.Controls.Add(lblHeader);
			pnlHeader.Controls.Add(cmbSCommtype);
			pnlHeader.Location = new System.Drawing.Point(6, 15);
			pnlHeader.Name = "pnlHeader";
			pnlHeader.Size = new System.Drawing.Size(1010, 25);
			pnlHeader.TabIndex = 2;
			txtStrInvNo.Enabled = false;
			txtStrInvNo.Location = new System.Drawing.Point(89, -1);
			txtStrInvNo.Name = "txtStrInvNo";
			txtStrInvNo.Size = new System.Drawing.Size(141, 24);
			txtStrInvNo.TabIndex = 56;
			lblHeader.BackColor = System.Drawing.Color.PowderBlue;
			lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Italic);
			lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			lblHeader.Location = new System.Drawing.Point(268, 6);
			lblHeader.Name = "lblHeader";
			lblHeader.Size = new System.Drawing.Size(486, 13);
			lblHeader.TabIndex = 0;
			lblHeader.Text = "ADD NEW GST SALES INVOICE";
			lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			cmbSCommtype.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbSCommtype.FormattingEnabled = true;
			cmbSCommtype.Location = new System.Drawing.Point(15, -1);
			cmbSCommtype.Name = "cmbSCommtype";
			cmbSCommtype.Size = new System.Drawing.Size(68, 23);
			cmbSCommtype.TabIndex = 246;
			cmbSCommtype.Visible = false;
			gbWork.Controls.Add(label6);
			gbWork.Controls.Add(label10);
			gbWork.Controls.Add(txtTransport);
			gbWork.Controls.Add(txtGStateCode);
			gbWork.Controls.Add(txtTransportDetail);
			gbWork.Controls.Add(label41);
			gbWork.Controls.Add(cmbInvType);
			gbWork.Controls.Add(cmbtaxtype);
			gbWork.Controls.Add(label32);
			gbWork.Controls.Add(groupBox2);
			gbWork.Controls.Add(alstAgent);
			gbWork.Controls.Add(alstHaste);
			gbWork.Controls.Add(label23);
			gbWork.Controls.Add(txtNoOfBales);
			gbWork.Controls.Add(label19);
			gbWork.Controls.Add(dtpOrderDate);
			gbWork.Controls.Add(txtOrderNo);
			gbWork.Controls.Add(label17);
			gbWork.Controls.Add(label18);
			gbWork.Controls.Add(txtBaleNo);
			gbWork.Controls.Add(label20);
			gbWork.Controls.Add(label43);
			gbWork.Controls.Add(alstcustomerNew);
			gbWork.Controls.Add(txtAgentComPer);
			gbWork.Controls.Add(txtCustClosing);
			gbWork.Controls.Add(txtpymtdays);
			gbWork.Controls.Add(label13);
			gbWork.Controls.Add(cmbCashCredit);
			gbWork.Controls.Add(cmbSales);
			gbWork.Controls.Add(label8);
			gbWork.Controls.Add(txtCity);
			gbWork.Controls.Add(txtRemarks);
			gbWork.Controls.Add(dtpChallanDate);
			gbWork.Controls.Add(dtpLrDate);
			gbWork.Controls.Add(dtpDate);
			gbWork.Controls.Add(txtChallanNo);
			gbWork.Controls.Add(txtLrNo);
			gbWork.Controls.Add(txtInvNo);
			gbWork.Controls.Add(txtInvoiceNo);
			gbWork.Controls.Add(txtSuffix);
			gbWork.Controls.Add(txtPrefix);
			gbWork.Controls.Add(label11);
			gbWork.Controls.Add(label9);
			gbWork.Controls.Add(label5);
			gbWork.Controls.Add(label4);
			gbWork.Controls.Add(label3);
			gbWork.Controls.Add(label2);
			gbWork.Controls.Add(label1);
			gbWork.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			gbWork.ForeColor = System.Drawing.Color.Maroon;
			gbWork.Location = new System.Drawing.Point(6, 40);
			gbWork.Name = "gbWork";
			gbWork.Size = new System.Drawing.Size(1010, 580);
			gbWork.TabIndex = 0;
			gbWork.TabStop = false;
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label6.ForeColor = System.Drawing.Color.Purple;
			label6.Location = new System.Drawing.Point(284, 63);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(40, 17);
			label6.TabIndex = 285;
			label6.Text = "Date:";
			label10.AutoSize = true;
			label10.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label10.ForeColor = System.Drawing.Color.Purple;
			label10.Location = new System.Drawing.Point(5, 63);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(108, 17);
			label10.TabIndex = 284;
			label10.Text = "";
			txtTransport.Location = new System.Drawing.Point(113, 138);
			txtTransport.Name = "txtTransport";
			txtTransport.Size = new System.Drawing.Size(168, 24);
			txtTransport.TabIndex = 17;
			txtTransport.KeyDown += new KeyEventHandler(txtTransport_KeyDown);
			txtTransportDetail.Location = new System.Drawing.Point(368, 138);
			txtTransportDetail.Name = "txtTransportDetail";
			txtTransportDetail.Size = new System.Drawing.Size(122, 24);
			txtTransportDetail.TabIndex = 18;
			label41.AutoSize = true;
			label41.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label41.ForeColor = System.Drawing.Color.Purple;
			label41.Location = new System.Drawing.Point(284, 142);
			label41.Name = "label41";
			label41.Size = new System.Drawing.Size(87, 17);
			label41.TabIndex = 260;
			label41.Text = "E-way Bill No:";
			cmbInvType.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbInvType.FormattingEnabled = true;
			cmbInvType.Location = new System.Drawing.Point(650, 12);
			cmbInvType.Name = "cmbInvType";
			cmbInvType.Size = new System.Drawing.Size(83, 23);
			cmbInvType.TabIndex = 20;
			cmbInvType.SelectedIndexChanged += new System.EventHandler(cmbInvType_SelectedIndexChanged);
			cmbtaxtype.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbtaxtype.FormattingEnabled = true;
			cmbtaxtype.Location = new System.Drawing.Point(578, 12);
			cmbtaxtype.Name = "cmbtaxtype";
			cmbtaxtype.Size = new System.Drawing.Size(71, 23);
			cmbtaxtype.TabIndex = 19;
			cmbtaxtype.SelectedIndexChanged += new System.EventHandler(cmbtaxtype_SelectedIndexChanged);
			label32.AutoSize = true;
			label32.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label32.ForeColor = System.Drawing.Color.Purple;
			label32.Location = new System.Drawing.Point(513, 15);
			label32.Name = "label32";
			label32.Size = new System.Drawing.Size(63, 17);
			label32.TabIndex = 238;
			label32.Text = "Tax Type:";
			groupBox2.Controls.Add(txtDesign);
			groupBox2.Controls.Add(lblDesign);
			groupBox2.Controls.Add(label33);
			groupBox2.Controls.Add(txtP);
			groupBox2.Controls.Add(txtMRP);
			groupBox2.Controls.Add(txtTotal);
			groupBox2.Controls.Add(txtItemdesc);
			groupBox2.Controls.Add(label7);
			groupBox2.Controls.Add(txtItemDecPer);
			groupBox2.Controls.Add(label29);
			groupBox2.Controls.Add(label31);
			groupBox2.Controls.Add(txtRate1);
			groupBox2.Controls.Add(label25);
			groupBox2.Controls.Add(alstHSNCode);
			groupBox2.Controls.Add(label50);
			groupBox2.Controls.Add(txtTotalGST);
			groupBox2.Controls.Add(txtNetAmt);
			groupBox2.Controls.Add(label24);
			groupBox2.Controls.Add(label42);
			groupBox2.Controls.Add(txtigstAmt);
			groupBox2.Controls.Add(label44);
			groupBox2.Controls.Add(txtIgstPer);
			groupBox2.Controls.Add(label46);
			groupBox2.Controls.Add(label45);
			groupBox2.Controls.Add(txtsgstAmt);
			groupBox2.Controls.Add(lbltaxPer);
			groupBox2.Controls.Add(txtcgstAmt);
			groupBox2.Controls.Add(txtsgstper);
			groupBox2.Controls.Add(lblVatPer);
			groupBox2.Controls.Add(txtcgstper);
			groupBox2.Controls.Add(label47);
			groupBox2.Controls.Add(txtTaxableAmt);
			groupBox2.Controls.Add(txtDiscAmt);
			groupBox2.Controls.Add(label48);
			groupBox2.Controls.Add(txtDiscper);
			groupBox2.Controls.Add(label49);
			groupBox2.Controls.Add(label30);
			groupBox2.Controls.Add(btnTransaction);
			groupBox2.Controls.Add(txtmtrs);
			groupBox2.Controls.Add(txtColorId);
			groupBox2.Controls.Add(cmbPCSMtrs);
			groupBox2.Controls.Add(label28);
			groupBox2.Controls.Add(label12);
			groupBox2.Controls.Add(dataGridView1);
			groupBox2.Controls.Add(txtBarCode);
			groupBox2.Controls.Add(btnAdd);
			groupBox2.Controls.Add(txtColor);
			groupBox2.Controls.Add(label15);
			groupBox2.Controls.Add(label14);
			groupBox2.Controls.Add(label16);
			groupBox2.Controls.Add(cmbGroup);
			groupBox2.Controls.Add(txtRate);
			groupBox2.Controls.Add(label22);
			groupBox2.Controls.Add(txtPcs);
			groupBox2.Controls.Add(txtItemName);
			groupBox2.Controls.Add(alstItem);
			groupBox2.Location = new System.Drawing.Point(4, 181);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(1002, 394);
			groupBox2.TabIndex = 32;
			groupBox2.TabStop = false;
			label33.AutoSize = true;
			label33.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label33.ForeColor = System.Drawing.Color.IndianRed;
			label33.Location = new System.Drawing.Point(18, 51);
			label33.Name = "label33";
			label33.Size = new System.Drawing.Size(35, 17);
			label33.TabIndex = 291;
			label33.Text = "MRP";
			txtMRP.Location = new System.Drawing.Point(4, 71);
			txtMRP.Name = "txtMRP";
			txtMRP.Size = new System.Drawing.Size(60, 24);
			txtMRP.TabIndex = 11;
			txtMRP.TextAlign = HorizontalAlignment.Right;
			txtMRP.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			txtMRP.KeyPress += new KeyPressEventHandler(txtMRP_KeyPress);
			txtTotal.TextAlign = HorizontalAlignment.Right;
			txtItemdesc.TextAlign = HorizontalAlignment.Right;
			txtItemdesc.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(115, 52);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(56, 17);
			label7.TabIndex = 290;
			label7.Text = "DiscAmt";
			txtItemDecPer.Location = new System.Drawing.Point(65, 71);
			txtItemDecPer.MaxLength = 8;
			txtItemDecPer.Name = "txtItemDecPer";
			txtItemDecPer.Size = new System.Drawing.Size(47, 24);
			txtItemDecPer.TabIndex = 12;
			txtItemDecPer.TextAlign = HorizontalAlignment.Center;
			txtItemDecPer.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			txtItemDecPer.KeyPress += new KeyPressEventHandler(txtItemDecPer_KeyPress);
			label29.AutoSize = true;
			label29.Location = new System.Drawing.Point(68, 52);
			label29.Name = "label29";
			label29.Size = new System.Drawing.Size(42, 17);
			label29.TabIndex = 289;
			label29.Text = "Disc%";
			label31.AutoSize = true;
			label31.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label31.ForeColor = System.Drawing.Color.IndianRed;
			label31.Location = new System.Drawing.Point(189, 52);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(35, 17);
			label31.TabIndex = 285;
			label31.Text = "Rate";
			txtRate1.Enabled = false;
			txtRate1.Location = new System.Drawing.Point(173, 71);
			txtRate1.Name = "txtRate1";
			txtRate1.Size = new System.Drawing.Size(63, 24);
			txtRate1.TabIndex = 14;
			txtRate1.TextAlign = HorizontalAlignment.Right;
			txtRate1.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			label25.AutoSize = true;
			label25.Location = new System.Drawing.Point(22, 9);
			label25.Name = "label25";
			label25.Size = new System.Drawing.Size(76, 17);
			label25.TabIndex = 284;
			label25.Text = "Item Group";
			alstHSNCode.SelIndexChanged += new ObbeNixHSN.SelItemListHandler(alstHSNCode_SelIndexChanged);
			alstHSNCode.ShowList += new ObbeNixHSN.ShowListHandler(alstHSNCode_ShowList);
			alstHSNCode.Enter += new System.EventHandler(alstHSNCode_Enter);
			label50.AutoSize = true;
			label50.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label50.ForeColor = System.Drawing.Color.Purple;
			label50.Location = new System.Drawing.Point(546, 9);
			label50.Name = "label50";
			label50.Size = new System.Drawing.Size(66, 17);
			label50.TabIndex = 68;
			label50.Text = "HSN Code";
			label24.AutoSize = true;
			label24.Location = new System.Drawing.Point(866, 53);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(56, 17);
			label24.TabIndex = 65;
			label24.Text = "Net Amt";
			label42.AutoSize = true;
			label42.Location = new System.Drawing.Point(808, 53);
			label42.Name = "label42";
			label42.Size = new System.Drawing.Size(32, 17);
			label42.TabIndex = 63;
			label42.Text = "Amt";
			label44.AutoSize = true;
			label44.Location = new System.Drawing.Point(746, 53);
			label44.Name = "label44";
			label44.Size = new System.Drawing.Size(48, 17);
			label44.TabIndex = 61;
			label44.Text = "IGST %";
			txtIgstPer.TextChanged += new System.EventHandler(txtPcs_TextChanged);
			txtIgstPer.KeyPress += new KeyPressEventHandler(txtIgstPer_KeyPress);
			label46.AutoSize = true;
			label46.Location = new System.Drawing.Point(703, 53);
			label46.Name = "label46";
			label46.Size = new System.Drawing.Size(32, 17);
			label46.TabIndex = 59;
			label46.Text = "Amt";
			label45.AutoSize = true;
			label45.Location = new System.Drawing.Point(597, 53);
			label45.Name = "label45";
			label45.Size = new System.Drawing.Size(32, 17);
			label45.TabIndex = 55;
			label45.Text = "Amt";
			lbltaxPer.AutoSize = true;
			lbltaxPer.Location = new System.Drawing.Point(640, 53);
			lbltaxPer.Name = "lbltaxPer";
			lbltaxPer.Size = new System.Drawing.Size(51, 17);
			lbltaxPer.TabIndex = 57;
			lbltaxPer.Text = "SGST %";
			txtsgstper.TextChanged += new System.EventHandler(txtPcs_TextChanged);
			txtsgstper.KeyPress += new KeyPressEventHandler(txtsgstper_KeyPress);
			lblVatPer.AutoSize = true;
			lblVatPer.Location = new System.Drawing.Point(530, 53);
			lblVatPer.Name = "lblVatPer";
			lblVatPer.Size = new System.Drawing.Size(51, 17);
			lblVatPer.TabIndex = 53;
			lblVatPer.Text = "CGST %";
			txtcgstper.TextChanged += new System.EventHandler(txtPcs_TextChanged);
			txtcgstper.KeyPress += new KeyPressEventHandler(txtcgstper_KeyPress);
			label47.AutoSize = true;
			label47.Location = new System.Drawing.Point(464, 53);
			label47.Name = "label47";
			label47.Size = new System.Drawing.Size(55, 17);
			label47.TabIndex = 51;
			label47.Text = "Taxable ";
			txtDiscAmt.TextAlign = HorizontalAlignment.Right;
			txtDiscAmt.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			label48.AutoSize = true;
			label48.Location = new System.Drawing.Point(287, 53);
			label48.Name = "label48";
			label48.Size = new System.Drawing.Size(56, 17);
			label48.TabIndex = 49;
			label48.Text = "DiscAmt";
			txtDiscper.TextChanged += new System.EventHandler(txtDiscAmt_TextChanged);
			txtDiscper.KeyPress += new KeyPressEventHandler(txtDiscper_KeyPress);
			label49.AutoSize = true;
			label49.Location = new System.Drawing.Point(240, 53);
			label49.Name = "label49";
			label49.Size = new System.Drawing.Size(42, 17);
			label49.TabIndex = 47;
			label49.Text = "Disc%";
			label30.AutoSize = true;
			label30.Location = new System.Drawing.Point(927, 10);
			label30.Name = "label30";
			label30.Size = new System.Drawing.Size(36, 17);
			label30.TabIndex = 22;
			label30.Text = "Mtrs";
			btnTransaction.FlatStyle = FlatStyle.Flat;
			btnTransaction.Location = new System.Drawing.Point(870, 27);
			btnTransaction.Name = "btnTransaction";
			btnTransaction.Size = new System.Drawing.Size(39, 25);
			btnTransaction.TabIndex = 9;
			btnTransaction.Text = "::";
			btnTransaction.UseVisualStyleBackColor = true;
			btnTransaction.Click += new System.EventHandler(btnTransaction_Click);
			txtmtrs.Location = new System.Drawing.Point(906, 28);
			txtmtrs.Name = "txtmtrs";
			txtmtrs.Size = new System.Drawing.Size(67, 24);
			txtmtrs.TabIndex = 10;
			txtmtrs.TextAlign = HorizontalAlignment.Center;
			txtmtrs.TextChanged += new System.EventHandler(txtmtrs_TextChanged);
			txtmtrs.KeyPress += new KeyPressEventHandler(txtmtrs_KeyPress);
			cmbPCSMtrs.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbPCSMtrs.FormattingEnabled = true;
			cmbPCSMtrs.Location = new System.Drawing.Point(409, 71);
			cmbPCSMtrs.Name = "cmbPCSMtrs";
			cmbPCSMtrs.Size = new System.Drawing.Size(57, 23);
			cmbPCSMtrs.TabIndex = 18;
			cmbPCSMtrs.SelectedIndexChanged += new System.EventHandler(cmbPCSMtrs_SelectedIndexChanged);
			label28.AutoSize = true;
			label28.Location = new System.Drawing.Point(421, 53);
			label28.Name = "label28";
			label28.Size = new System.Drawing.Size(37, 17);
			label28.TabIndex = 23;
			label28.Text = "Type";
			label12.AutoSize = true;
			label12.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label12.Location = new System.Drawing.Point(153, 10);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(61, 17);
			label12.TabIndex = 46;
			label12.Text = "Bar Code";
			dataGridView1.BorderStyle = BorderStyle.Fixed3D;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Location = new System.Drawing.Point(2, 100);
			dataGridView1.MultiSelect = false;
			dataGridView1.Name = "dataGridView1";
			dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dataGridView1.Size = new System.Drawing.Size(994, 133);
			dataGridView1.TabIndex = 29;
			dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
			dataGridView1.UserDeletingRow += new DataGridViewRowCancelEventHandler(dataGridView1_UserDeletingRow);
			dataGridView1.DoubleClick += new System.EventHandler(dataGridView1_DoubleClick);
			dataGridView1.UserDeletedRow += new DataGridViewRowEventHandler(dataGridView1_UserDeletedRow);
			dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
			dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
			dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
			dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
			dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
			dataGridView1.SelectionChanged += new System.EventHandler(dataGridView1_SelectionChanged);
			txtBarCode.Location = new System.Drawing.Point(113, 28);
			txtBarCode.Name = "txtBarCode";
			txtBarCode.ScrollBars = ScrollBars.Vertical;
			txtBarCode.Size = new System.Drawing.Size(144, 24);
			txtBarCode.TabIndex = 1;
			txtBarCode.Leave += new System.EventHandler(txtBarCode_Leave);
			btnAdd.FlatStyle = FlatStyle.Flat;
			btnAdd.Location = new System.Drawing.Point(947, 69);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(44, 25);
			btnAdd.TabIndex = 28;
			btnAdd.Text = "&Add";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			txtColor.Location = new System.Drawing.Point(640, 28);
			txtColor.Name = "txtColor";
			txtColor.ScrollBars = ScrollBars.Vertical;
			txtColor.Size = new System.Drawing.Size(168, 24);
			txtColor.TabIndex = 7;
			txtColor.KeyDown += new KeyEventHandler(txtColor_KeyDown);
			label15.AutoSize = true;
			label15.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label15.ForeColor = System.Drawing.Color.IndianRed;
			label15.Location = new System.Drawing.Point(826, 10);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(30, 17);
			label15.TabIndex = 1;
			label15.Text = "Qty";
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(720, 10);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(39, 17);
			label14.TabIndex = 14;
			label14.Text = "Color";
			label16.AutoSize = true;
			label16.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label16.ForeColor = System.Drawing.Color.IndianRed;
			label16.Location = new System.Drawing.Point(361, 53);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(35, 17);
			label16.TabIndex = 0;
			label16.Text = "Rate";
			cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbGroup.FormattingEnabled = true;
			cmbGroup.Location = new System.Drawing.Point(5, 28);
			cmbGroup.Name = "cmbGroup";
			cmbGroup.Size = new System.Drawing.Size(107, 23);
			cmbGroup.TabIndex = 0;
			txtRate.TextAlign = HorizontalAlignment.Right;
			txtRate.TextChanged += new System.EventHandler(txtRate_TextChanged);
			txtRate.KeyPress += new KeyPressEventHandler(txtRate_KeyPress);
			label22.AutoSize = true;
			label22.Location = new System.Drawing.Point(324, 10);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(72, 17);
			label22.TabIndex = 12;
			label22.Text = "Item Name";
			txtPcs.Location = new System.Drawing.Point(809, 28);
			txtPcs.Name = "txtPcs";
			txtPcs.Size = new System.Drawing.Size(60, 24);
			txtPcs.TabIndex = 8;
			txtPcs.TextChanged += new System.EventHandler(txtPcs_TextChanged);
			txtPcs.KeyPress += new KeyPressEventHandler(txtPcs_KeyPress);
			txtItemName.ScrollBars = ScrollBars.Vertical;
			txtItemName.Enter += new System.EventHandler(alstItem_Enter);
			alstItem.SelIndexChanged += new WeldanoItemListGrid.SelItemListHandler(alstItem_SelIndexChanged);
			alstItem.ShowList += new WeldanoItemListGrid.ShowListHandler(alstItem_ShowList);
			alstItem.Enter += new System.EventHandler(alstItem_Enter);
			alstAgent.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(alstAgent_SelIndexChanged);
			alstAgent.Leave += new System.EventHandler(alstAgent_Leave);
			alstAgent.Enter += new System.EventHandler(alstAgent_Enter);
			alstHaste.ShowList += new ObbeNixGrid.ShowListHandler(alstHaste_ShowList);
			alstHaste.Enter += new System.EventHandler(alstHaste_Enter);
			label23.AutoSize = true;
			label23.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label23.ForeColor = System.Drawing.Color.Purple;
			label23.Location = new System.Drawing.Point(534, 63);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(42, 17);
			label23.TabIndex = 235;
			label23.Text = "&Haste";
			txtNoOfBales.KeyPress += new KeyPressEventHandler(txtNoOfBales_KeyPress);
			label19.AutoSize = true;
			label19.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label19.ForeColor = System.Drawing.Color.Purple;
			label19.Location = new System.Drawing.Point(651, 114);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(69, 17);
			label19.TabIndex = 233;
			label19.Text = "No Of Bale";
			txtOrderNo.Location = new System.Drawing.Point(114, 88);
			txtOrderNo.Name = "txtOrderNo";
			txtOrderNo.Size = new System.Drawing.Size(166, 24);
			txtOrderNo.TabIndex = 11;
			label17.AutoSize = true;
			label17.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label17.ForeColor = System.Drawing.Color.Purple;
			label17.Location = new System.Drawing.Point(284, 91);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(40, 17);
			label17.TabIndex = 12;
			label17.Text = "Date:";
			label18.AutoSize = true;
			label18.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label18.ForeColor = System.Drawing.Color.Purple;
			label18.Location = new System.Drawing.Point(45, 91);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(66, 17);
			label18.TabIndex = 230;
			label18.Text = "Order No:";
			txtBaleNo.Location = new System.Drawing.Point(578, 110);
			txtBaleNo.Name = "txtBaleNo";
			txtBaleNo.Size = new System.Drawing.Size(71, 24);
			txtBaleNo.TabIndex = 29;
			label20.AutoSize = true;
			label20.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label20.ForeColor = System.Drawing.Color.Purple;
			label20.Location = new System.Drawing.Point(522, 114);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(54, 17);
			label20.TabIndex = 228;
			label20.Text = "BaleNo:";
			label43.AutoSize = true;
			label43.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label43.ForeColor = System.Drawing.Color.Purple;
			label43.Location = new System.Drawing.Point(792, 39);
			label43.Name = "label43";
			label43.Size = new System.Drawing.Size(83, 17);
			label43.TabIndex = 171;
			label43.Text = "Agent Comm";
			alstcustomerNew.ShowList += new ObbeNixGrid.ShowListHandler(alstcustomerNew_ShowList);
			alstcustomerNew.Leave += new System.EventHandler(alstcustomerNew_Leave);
			alstcustomerNew.Enter += new System.EventHandler(alstcustomerNew_Enter);
			txtAgentComPer.Location = new System.Drawing.Point(875, 36);
			txtAgentComPer.MaxLength = 3;
			txtAgentComPer.Name = "txtAgentComPer";
			txtAgentComPer.Size = new System.Drawing.Size(81, 24);
			txtAgentComPer.TabIndex = 26;
			txtAgentComPer.TextChanged += new System.EventHandler(txtAgentComPer_TextChanged);
			txtAgentComPer.KeyPress += new KeyPressEventHandler(txtAgentComPer_KeyPress);
			txtpymtdays.Location = new System.Drawing.Point(578, 85);
			txtpymtdays.MaxLength = 3;
			txtpymtdays.Name = "txtpymtdays";
			txtpymtdays.Size = new System.Drawing.Size(210, 24);
			txtpymtdays.TabIndex = 28;
			txtpymtdays.KeyPress += new KeyPressEventHandler(txtpymtdays_KeyPress);
			label13.AutoSize = true;
			label13.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label13.ForeColor = System.Drawing.Color.Purple;
			label13.Location = new System.Drawing.Point(505, 89);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(71, 17);
			label13.TabIndex = 26;
			label13.Text = "PymtDays:";
			cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbCashCredit.FormattingEnabled = true;
			cmbCashCredit.Location = new System.Drawing.Point(875, 12);
			cmbCashCredit.Name = "cmbCashCredit";
			cmbCashCredit.Size = new System.Drawing.Size(81, 23);
			cmbCashCredit.TabIndex = 24;
			label8.AutoSize = true;
			label8.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label8.ForeColor = System.Drawing.Color.Purple;
			label8.Location = new System.Drawing.Point(529, 39);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(47, 17);
			label8.TabIndex = 10;
			label8.Text = "&Agent:";
			txtRemarks.Location = new System.Drawing.Point(578, 136);
			txtRemarks.Multiline = true;
			txtRemarks.Name = "txtRemarks";
			txtRemarks.ScrollBars = ScrollBars.Vertical;
			txtRemarks.Size = new System.Drawing.Size(378, 42);
			txtRemarks.TabIndex = 31;
			txtRemarks.KeyDown += new KeyEventHandler(txtRemarks_KeyDown);
			dtpDate.ValueChanged += new System.EventHandler(dtpDate_ValueChanged);
			txtChallanNo.Location = new System.Drawing.Point(114, 113);
			txtChallanNo.Name = "txtChallanNo";
			txtChallanNo.Size = new System.Drawing.Size(76, 24);
			txtChallanNo.TabIndex = 13;
			txtChallanNo.Enter += new System.EventHandler(txtChallanNo_Enter);
			txtLrNo.Location = new System.Drawing.Point(328, 113);
			txtLrNo.Name = "txtLrNo";
			txtLrNo.Size = new System.Drawing.Size(72, 24);
			txtLrNo.TabIndex = 15;
			txtLrNo.Enter += new System.EventHandler(txtLrNo_Enter);
			txtInvNo.Location = new System.Drawing.Point(144, 36);
			txtInvNo.MaxLength = 5;
			txtInvNo.Name = "txtInvNo";
			txtInvNo.Size = new System.Drawing.Size(43, 24);
			txtInvNo.TabIndex = 4;
			txtInvNo.TextChanged += new System.EventHandler(txtInvNo_TextChanged);
			txtInvNo.Leave += new System.EventHandler(txtInvNo_Leave);
			txtInvNo.KeyPress += new KeyPressEventHandler(txtInvNo_KeyPress);
			txtInvoiceNo.Enabled = false;
			txtInvoiceNo.Location = new System.Drawing.Point(188, 36);
			txtInvoiceNo.Name = "txtInvoiceNo";
			txtInvoiceNo.Size = new System.Drawing.Size(61, 24);
			txtInvoiceNo.TabIndex = 5;
			txtInvoiceNo.TextChanged += new System.EventHandler(txtPrefix_TextChanged);
			txtSuffix.Location = new System.Drawing.Point(251, 36);
			txtSuffix.Name = "txtSuffix";
			txtSuffix.Size = new System.Drawing.Size(30, 24);
			txtSuffix.TabIndex = 6;
			txtPrefix.Enabled = false;
			txtPrefix.Location = new System.Drawing.Point(114, 36);
			txtPrefix.Name = "txtPrefix";
			txtPrefix.Size = new System.Drawing.Size(28, 24);
			txtPrefix.TabIndex = 3;
			txtPrefix.Text = "PR";
			txtPrefix.TextChanged += new System.EventHandler(txtPrefix_TextChanged);
			label11.AutoSize = true;
			label11.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label11.ForeColor = System.Drawing.Color.Purple;
			label11.Location = new System.Drawing.Point(39, 142);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(73, 17);
			label11.TabIndex = 10;
			label11.Text = "Transport :";
			label9.AutoSize = true;
			label9.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label9.ForeColor = System.Drawing.Color.Purple;
			label9.Location = new System.Drawing.Point(513, 139);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(63, 17);
			label9.TabIndex = 29;
			label9.Text = "Remarks:";
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label5.ForeColor = System.Drawing.Color.Purple;
			label5.Location = new System.Drawing.Point(284, 39);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(40, 17);
			label5.TabIndex = 7;
			label5.Text = "Date:";
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label4.ForeColor = System.Drawing.Color.Purple;
			label4.Location = new System.Drawing.Point(46, 39);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(67, 17);
			label4.TabIndex = 3;
			label4.Text = "Entry No :";
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label3.ForeColor = System.Drawing.Color.Purple;
			label3.Location = new System.Drawing.Point(36, 116);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(75, 17);
			label3.TabIndex = 7;
			label3.Text = "Challan No:";
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label2.ForeColor = System.Drawing.Color.Purple;
			label2.Location = new System.Drawing.Point(284, 117);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(46, 17);
			label2.TabIndex = 17;
			label2.Text = "&LR No:";
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			label1.ForeColor = System.Drawing.Color.Purple;
			label1.Location = new System.Drawing.Point(15, 15);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(98, 17);
			label1.TabIndex = 0;
			label1.Text = "Customer Name:";
			pnlFooter.BorderStyle = BorderStyle.Fixed3D;
			pnlFooter.Controls.Add(chkIsIGST);
			pnlFooter.Controls.Add(cmbRegisterd);
			pnlFooter.Controls.Add(btnSave);
			pnlFooter.Controls.Add(btnCancel);
			pnlFooter.Location = new System.Drawing.Point(6, 624);
			pnlFooter.Name = "pnlFooter";
			pnlFooter.Size = new System.Drawing.Size(1010, 43);
			pnlFooter.TabIndex = 1;
			cmbRegisterd.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			cmbRegisterd.FormattingEnabled = true;
			cmbRegisterd.Location = new System.Drawing.Point(131, 7);
			cmbRegisterd.Name = "cmbRegisterd";
			cmbRegisterd.Size = new System.Drawing.Size(127, 23);
			cmbRegisterd.TabIndex = 144;
			gbMain.Controls.Add(pnlFooter);
			gbMain.Controls.Add(gbWork);
			gbMain.Controls.Add(pnlHeader);
			gbMain.Location = new System.Drawing.Point(0, 0);
			gbMain.Name = "gbMain";
			gbMain.Size = new System.Drawing.Size(1036, 669);
			gbMain.TabIndex = 3;
			gbMain.TabStop = false;
			weldanoItemListGrid1.SelIndexChanged += new WeldanoItemListGrid.SelItemListHandler(alstItem_SelIndexChanged);
			weldanoItemListGrid1.ShowList += new WeldanoItemListGrid.ShowListHandler(alstItem_ShowList);
			txtDesign.Location = new System.Drawing.Point(446, 28);
			txtDesign.Name = "txtDesign";
			txtDesign.Size = new System.Drawing.Size(79, 24);
			txtDesign.TabIndex = 3;
			lblDesign.AutoSize = true;
			lblDesign.Location = new System.Drawing.Point(449, 10);
			lblDesign.Name = "lblDesign";
			lblDesign.Size = new System.Drawing.Size(68, 17);
			lblDesign.TabIndex = 300;
			lblDesign.Text = "Design No";
			AutoScaleMode = AutoScaleMode.Inherit;
			// Scrolls to the boxes and Save that a smaller main window leaves below or right of it.
			AutoScroll = true;
			ClientSize = new System.Drawing.Size(1019, 672);
			Controls.Add(gbMain);
			Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
			KeyPreview = true;
			Name = "frmGInvoiceRESNew";
			Text = "frmSalesInvoiceNew";
			WindowState = FormWindowState.Maximized;
			Activated += new System.EventHandler(frmGInvoiceRESNew_Activated);
			FormClosed += new FormClosedEventHandler(frmGInvoiceRESNew_FormClosed);
			KeyPress += new KeyPressEventHandler(frmGInvoiceRESNew_KeyPress);
			TextChanged += new System.EventHandler(txtPrefix_TextChanged);
			pnlHeader.ResumeLayout(false);
			pnlHeader.PerformLayout();
			gbWork.ResumeLayout(false);
			gbWork.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
			pnlFooter.ResumeLayout(false);
			pnlFooter.PerformLayout();
			gbMain.ResumeLayout(false);
			chkPrintPreview.Name = "chkPrintPreview";
			chkPrintPreview.Text = "Print Preview";
			chkPrintPreview.Location = new System.Drawing.Point(600, 8);
			chkPrintPreview.Size = new System.Drawing.Size(110, 21);
			pnlFooter.Controls.Add(chkPrintPreview);
			label21.Name = "label21";
			label21.Text = "Distance";
			label21.Location = new System.Drawing.Point(795, 89);
			label21.Size = new System.Drawing.Size(60, 17);
			gbWork.Controls.Add(label21);
			txtDistanceMaster.Name = "txtDistanceMaster";
			txtDistanceMaster.Text = "";
			txtDistanceMaster.Location = new System.Drawing.Point(875, 85);
			txtDistanceMaster.Size = new System.Drawing.Size(80, 24);
			gbWork.Controls.Add(txtDistanceMaster);
			label26.Name = "label26";
			label26.Text = "Delivery At";
			label26.Location = new System.Drawing.Point(795, 114);
			label26.Size = new System.Drawing.Size(75, 17);
			gbWork.Controls.Add(label26);
			txtDeliveryAt.Name = "txtDeliveryAt";
			txtDeliveryAt.Text = "";
			txtDeliveryAt.Location = new System.Drawing.Point(875, 110);
			txtDeliveryAt.Size = new System.Drawing.Size(125, 24);
			gbWork.Controls.Add(txtDeliveryAt);
			label27.Name = "label27";
			label27.Text = "Flat Disc";
			label27.Location = new System.Drawing.Point(700, 244);
			label27.Size = new System.Drawing.Size(60, 17);
			groupBox2.Controls.Add(label27);
			txtFlatDiscount.Name = "txtFlatDiscount";
			txtFlatDiscount.Text = "";
			txtFlatDiscount.Location = new System.Drawing.Point(760, 240);
			txtFlatDiscount.Size = new System.Drawing.Size(60, 24);
			groupBox2.Controls.Add(txtFlatDiscount);
			txtRate2.Name = "txtRate2";
			txtRate2.Text = "";
			txtRate2.Location = new System.Drawing.Point(830, 240);
			txtRate2.Size = new System.Drawing.Size(60, 24);
			groupBox2.Controls.Add(txtRate2);
			label54.Name = "label54";
			label54.Text = "Rcvd";
			label54.Location = new System.Drawing.Point(420, 10);
			label54.Size = new System.Drawing.Size(40, 17);
			pnlFooter.Controls.Add(label54);
			lblRcvd.Name = "lblRcvd";
			lblRcvd.Text = "Received";
			lblRcvd.Location = new System.Drawing.Point(460, 10);
			lblRcvd.Size = new System.Drawing.Size(60, 17);
			pnlFooter.Controls.Add(lblRcvd);
			txtRcvdAmt.Name = "txtRcvdAmt";
			txtRcvdAmt.Text = "";
			txtRcvdAmt.Location = new System.Drawing.Point(520, 8);
			txtRcvdAmt.Size = new System.Drawing.Size(80, 24);
			pnlFooter.Controls.Add(txtRcvdAmt);
			txtDeliveryAt.TextChanged += new System.EventHandler(txtDeliveryAt_TextChanged);
			txtFlatDiscount.KeyPress += new KeyPressEventHandler(txtFlatDiscount_KeyPress);
			txtPcs.Enter += new System.EventHandler(txtPcs_Enter);
			txtRate.Enter += new System.EventHandler(txtRate_Enter);
			cmbSales.Enter += new System.EventHandler(cmbSales_Enter);
			ResumeLayout(false);
		}
	}
}
