using System;
using System.Drawing;
using AmisysPeriodL;
using ObbeNix;
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
	partial class frmGInvoicePrirotorList
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		//Windows Form Designer generated code

		void InitializeComponent()
		{
			cmbFilter = new System.Windows.Forms.ComboBox();
			pnlFooter = new System.Windows.Forms.Panel();
			this.chkWhatsapp = new System.Windows.Forms.CheckBox();
			this.chkEmail = new System.Windows.Forms.CheckBox();
			this.cmbOrderBy = new System.Windows.Forms.ComboBox();
			this.btnManualClear = new System.Windows.Forms.Button();
			this.ChkWithAddress = new System.Windows.Forms.CheckBox();
			this.btnPrintNew = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkPrintPreview = new System.Windows.Forms.CheckBox();
			this.btnUpdateLRNo = new System.Windows.Forms.Button();
			this.chkwithRate = new System.Windows.Forms.CheckBox();
			this.btnRCVD = new System.Windows.Forms.Button();
			this.cmbPrintList = new System.Windows.Forms.ComboBox();
			this.btnSMSSeviceNew = new System.Windows.Forms.Button();
			this.btnGenerateComm = new System.Windows.Forms.Button();
			this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
			this.BtnUpAComm = new System.Windows.Forms.Button();
			cmbyesno = new System.Windows.Forms.ComboBox();
			btnChalln = new System.Windows.Forms.Button();
			btnInvoiceList1 = new System.Windows.Forms.Button();
			dtpDueDate = new System.Windows.Forms.DateTimePicker();
			label5 = new System.Windows.Forms.Label();
			txtPaymentDays = new System.Windows.Forms.TextBox();
			cmbsendSMS = new System.Windows.Forms.ComboBox();
			cmbPaidType = new System.Windows.Forms.ComboBox();
			btnTransport = new System.Windows.Forms.Button();
			btnInvoiceNew = new System.Windows.Forms.Button();
			btnAgenDuelist = new System.Windows.Forms.Button();
			btnPackingSlip = new System.Windows.Forms.Button();
			btnInvoiceList = new System.Windows.Forms.Button();
			btnsalesRegister = new System.Windows.Forms.Button();
			btnDueList = new System.Windows.Forms.Button();
			btnFilter = new System.Windows.Forms.Button();
			pnlHeader = new System.Windows.Forms.Panel();
			lblHeader = new System.Windows.Forms.Label();
			cmbsales = new System.Windows.Forms.ComboBox();
			gbWork = new System.Windows.Forms.GroupBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			label13 = new System.Windows.Forms.Label();
			cmbCommission = new System.Windows.Forms.ComboBox();
			this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
			amisysPeriod1 = new AmisysPeriodL.AmisysPeriodL();
			checkBox1 = new System.Windows.Forms.CheckBox();
			txtBaleNo = new System.Windows.Forms.TextBox();
			label17 = new System.Windows.Forms.Label();
			alstagent = new ObbeNix.ObbeNixGrid();
			label10 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			alstFilter = new ObbeNix.ObbeNixGrid();
			CmbUser = new System.Windows.Forms.ComboBox();
			txtAmountFrom = new System.Windows.Forms.TextBox();
			txtInvoiceNo = new System.Windows.Forms.TextBox();
			label12 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			txtAmountTo = new System.Windows.Forms.TextBox();
			label9 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			cmbCashCredit = new System.Windows.Forms.ComboBox();
			label3 = new System.Windows.Forms.Label();
			txtLrNo = new System.Windows.Forms.TextBox();
			label14 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			txtTransport = new System.Windows.Forms.TextBox();
			txtCity = new System.Windows.Forms.TextBox();
			gbWork1 = new System.Windows.Forms.GroupBox();
			label52 = new System.Windows.Forms.Label();
			cmbRegisterd = new System.Windows.Forms.ComboBox();
			cmbLocalOutStation = new System.Windows.Forms.ComboBox();
			panel1 = new System.Windows.Forms.Panel();
			chkWithPymtDays = new System.Windows.Forms.CheckBox();
			chkShowreference = new System.Windows.Forms.CheckBox();
			rdgeneomm = new System.Windows.Forms.RadioButton();
			rdwogeneomm = new System.Windows.Forms.RadioButton();
			rdall = new System.Windows.Forms.RadioButton();
			label15 = new System.Windows.Forms.Label();
			chkshowLastyer = new System.Windows.Forms.CheckBox();
			dataGridView1 = new System.Windows.Forms.DataGridView();
			Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			chkSelectAll = new System.Windows.Forms.CheckBox();
			txtSerch = new System.Windows.Forms.TextBox();
			gbMain = new System.Windows.Forms.GroupBox();
			this.pnlFooter.SuspendLayout();
			pnlHeader.SuspendLayout();
			gbWork.SuspendLayout();
			groupBox1.SuspendLayout();
			gbWork1.SuspendLayout();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
			gbMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbFilter
			// 
			cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbFilter.FormattingEnabled = true;
			cmbFilter.Location = new System.Drawing.Point(362, 14);
			cmbFilter.Name = "cmbFilter";
			cmbFilter.Size = new System.Drawing.Size(69, 23);
			cmbFilter.TabIndex = 3;
			cmbFilter.SelectedIndexChanged += new System.EventHandler(cmbFilter_SelectedIndexChanged);
			// 
			// pnlFooter
			// 
			this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlFooter.Controls.Add(this.chkWhatsapp);
			this.pnlFooter.Controls.Add(this.chkEmail);
			this.pnlFooter.Controls.Add(this.cmbOrderBy);
			this.pnlFooter.Controls.Add(this.btnManualClear);
			this.pnlFooter.Controls.Add(this.ChkWithAddress);
			this.pnlFooter.Controls.Add(this.btnPrintNew);
			this.pnlFooter.Controls.Add(this.btnDelete);
			this.pnlFooter.Controls.Add(this.btnEdit);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Controls.Add(this.chkPrintPreview);
			this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
			this.pnlFooter.Controls.Add(this.chkwithRate);
			this.pnlFooter.Controls.Add(this.btnRCVD);
			this.pnlFooter.Controls.Add(this.cmbPrintList);
			this.pnlFooter.Controls.Add(this.btnSMSSeviceNew);
			this.pnlFooter.Location = new System.Drawing.Point(6, 624);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
			this.pnlFooter.TabIndex = 2;
			// 
			// chkWhatsapp
			// 
			this.chkWhatsapp.AutoSize = true;
			this.chkWhatsapp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkWhatsapp.Location = new System.Drawing.Point(202, 0);
			this.chkWhatsapp.Name = "chkWhatsapp";
			this.chkWhatsapp.Size = new System.Drawing.Size(89, 19);
			this.chkWhatsapp.TabIndex = 188;
			this.chkWhatsapp.Text = "WhatsApp";
			this.chkWhatsapp.UseVisualStyleBackColor = true;
			this.chkWhatsapp.CheckedChanged += new System.EventHandler(this.chkWhatsapp_CheckedChanged);
			// 
			// chkEmail
			// 
			this.chkEmail.AutoSize = true;
			this.chkEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEmail.Location = new System.Drawing.Point(202, 19);
			this.chkEmail.Name = "chkEmail";
			this.chkEmail.Size = new System.Drawing.Size(68, 19);
			this.chkEmail.TabIndex = 171;
			this.chkEmail.Text = "E-Mail";
			this.chkEmail.UseVisualStyleBackColor = true;
			// 
			// cmbOrderBy
			// 
			this.cmbOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOrderBy.FormattingEnabled = true;
			this.cmbOrderBy.Location = new System.Drawing.Point(297, 2);
			this.cmbOrderBy.Name = "cmbOrderBy";
			this.cmbOrderBy.Size = new System.Drawing.Size(66, 23);
			this.cmbOrderBy.TabIndex = 170;
			// 
			// btnManualClear
			// 
			this.btnManualClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnManualClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnManualClear.ForeColor = System.Drawing.Color.Purple;
			this.btnManualClear.Location = new System.Drawing.Point(632, 3);
			this.btnManualClear.Name = "btnManualClear";
			this.btnManualClear.Size = new System.Drawing.Size(59, 24);
			this.btnManualClear.TabIndex = 168;
			this.btnManualClear.Text = "&M.Clear";
			this.btnManualClear.UseVisualStyleBackColor = true;
			this.btnManualClear.Click += new System.EventHandler(this.btnManualClear_Click);
			// 
			// ChkWithAddress
			// 
			this.ChkWithAddress.AutoSize = true;
			this.ChkWithAddress.Checked = true;
			this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChkWithAddress.Location = new System.Drawing.Point(3, 0);
			this.ChkWithAddress.Name = "ChkWithAddress";
			this.ChkWithAddress.Size = new System.Drawing.Size(109, 19);
			this.ChkWithAddress.TabIndex = 167;
			this.ChkWithAddress.Text = "With Address";
			this.ChkWithAddress.UseVisualStyleBackColor = true;
			// 
			// btnPrintNew
			// 
			this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
			this.btnPrintNew.Location = new System.Drawing.Point(538, 3);
			this.btnPrintNew.Name = "btnPrintNew";
			this.btnPrintNew.Size = new System.Drawing.Size(75, 24);
			this.btnPrintNew.TabIndex = 164;
			this.btnPrintNew.Text = "&Print";
			this.btnPrintNew.UseVisualStyleBackColor = true;
			this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnDelete.ForeColor = System.Drawing.Color.Purple;
			this.btnDelete.Location = new System.Drawing.Point(890, 2);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(52, 24);
			this.btnDelete.TabIndex = 14;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnEdit.ForeColor = System.Drawing.Color.Purple;
			this.btnEdit.Location = new System.Drawing.Point(853, 2);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(37, 24);
			this.btnEdit.TabIndex = 13;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCancel.ForeColor = System.Drawing.Color.Purple;
			this.btnCancel.Location = new System.Drawing.Point(942, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(59, 24);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkPrintPreview
			// 
			this.chkPrintPreview.AutoSize = true;
			this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkPrintPreview.Location = new System.Drawing.Point(3, 18);
			this.chkPrintPreview.Name = "chkPrintPreview";
			this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
			this.chkPrintPreview.TabIndex = 2;
			this.chkPrintPreview.Text = "Preview";
			this.chkPrintPreview.UseVisualStyleBackColor = true;
			// 
			// btnUpdateLRNo
			// 
			this.btnUpdateLRNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUpdateLRNo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
			this.btnUpdateLRNo.Location = new System.Drawing.Point(808, 2);
			this.btnUpdateLRNo.Name = "btnUpdateLRNo";
			this.btnUpdateLRNo.Size = new System.Drawing.Size(45, 24);
			this.btnUpdateLRNo.TabIndex = 12;
			this.btnUpdateLRNo.Text = "&LRNo";
			this.btnUpdateLRNo.UseVisualStyleBackColor = true;
			this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
			// 
			// chkwithRate
			// 
			this.chkwithRate.AutoSize = true;
			this.chkwithRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkwithRate.Location = new System.Drawing.Point(113, 3);
			this.chkwithRate.Name = "chkwithRate";
			this.chkwithRate.Size = new System.Drawing.Size(92, 19);
			this.chkwithRate.TabIndex = 3;
			this.chkwithRate.Text = "With & Rate";
			this.chkwithRate.UseVisualStyleBackColor = true;
			// 
			// btnRCVD
			// 
			this.btnRCVD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRCVD.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnRCVD.ForeColor = System.Drawing.Color.Purple;
			this.btnRCVD.Location = new System.Drawing.Point(691, 3);
			this.btnRCVD.Name = "btnRCVD";
			this.btnRCVD.Size = new System.Drawing.Size(43, 24);
			this.btnRCVD.TabIndex = 11;
			this.btnRCVD.Text = "&Rcvd";
			this.btnRCVD.UseVisualStyleBackColor = true;
			this.btnRCVD.Click += new System.EventHandler(this.btnRCVD_Click);
			// 
			// cmbPrintList
			// 
			this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrintList.FormattingEnabled = true;
			this.cmbPrintList.Location = new System.Drawing.Point(365, 2);
			this.cmbPrintList.Name = "cmbPrintList";
			this.cmbPrintList.Size = new System.Drawing.Size(167, 23);
			this.cmbPrintList.TabIndex = 4;
			this.cmbPrintList.SelectedIndexChanged += new System.EventHandler(this.cmbPrintList_SelectedIndexChanged);
			// 
			// btnSMSSeviceNew
			// 
			this.btnSMSSeviceNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSMSSeviceNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnSMSSeviceNew.ForeColor = System.Drawing.Color.Purple;
			this.btnSMSSeviceNew.Location = new System.Drawing.Point(734, 2);
			this.btnSMSSeviceNew.Name = "btnSMSSeviceNew";
			this.btnSMSSeviceNew.Size = new System.Drawing.Size(74, 24);
			this.btnSMSSeviceNew.TabIndex = 10;
			this.btnSMSSeviceNew.Text = "&WhatsApp";
			this.btnSMSSeviceNew.UseVisualStyleBackColor = true;
			this.btnSMSSeviceNew.Click += new System.EventHandler(this.btnSMSSeviceNew_Click);
			// 
			// btnGenerateComm
			// 
			this.btnGenerateComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGenerateComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnGenerateComm.ForeColor = System.Drawing.Color.Purple;
			this.btnGenerateComm.Location = new System.Drawing.Point(604, 423);
			this.btnGenerateComm.Name = "btnGenerateComm";
			this.btnGenerateComm.Size = new System.Drawing.Size(65, 24);
			this.btnGenerateComm.TabIndex = 161;
			this.btnGenerateComm.Text = "&A.Comm";
			this.btnGenerateComm.UseVisualStyleBackColor = true;
			this.btnGenerateComm.Click += new System.EventHandler(this.btnGenerateComm_Click);
			// 
			// txtAgnetCommPer
			// 
			this.txtAgnetCommPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAgnetCommPer.Location = new System.Drawing.Point(496, 426);
			this.txtAgnetCommPer.Name = "txtAgnetCommPer";
			this.txtAgnetCommPer.Size = new System.Drawing.Size(42, 20);
			this.txtAgnetCommPer.TabIndex = 160;
			this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
			// 
			// BtnUpAComm
			// 
			this.BtnUpAComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtnUpAComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnUpAComm.ForeColor = System.Drawing.Color.Purple;
			this.BtnUpAComm.Location = new System.Drawing.Point(540, 423);
			this.BtnUpAComm.Name = "BtnUpAComm";
			this.BtnUpAComm.Size = new System.Drawing.Size(64, 24);
			this.BtnUpAComm.TabIndex = 159;
			this.BtnUpAComm.Text = "&U.Comm";
			this.BtnUpAComm.UseVisualStyleBackColor = true;
			this.BtnUpAComm.Click += new System.EventHandler(this.BtnUpAComm_Click);
			this.BtnUpAComm.MouseHover += new System.EventHandler(this.BtnUpAComm_MouseHover);
			// 
			// cmbyesno
			// 
			cmbyesno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbyesno.FormattingEnabled = true;
			cmbyesno.Location = new System.Drawing.Point(518, 63);
			cmbyesno.Name = "cmbyesno";
			cmbyesno.Size = new System.Drawing.Size(65, 23);
			cmbyesno.TabIndex = 29;
			cmbyesno.SelectedIndexChanged += new System.EventHandler(cmbyesno_SelectedIndexChanged);
			// 
			// btnChalln
			// 
			btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnChalln.ForeColor = System.Drawing.Color.Purple;
			btnChalln.Location = new System.Drawing.Point(12, 747);
			btnChalln.Name = "btnChalln";
			btnChalln.Size = new System.Drawing.Size(84, 21);
			btnChalln.TabIndex = 33;
			btnChalln.Text = "Delivery\r\nC&hallan\r\n";
			btnChalln.UseVisualStyleBackColor = true;
            btnChalln.Visible = false;
			btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
			// 
			// btnInvoiceList1
			// 
			btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
			btnInvoiceList1.Location = new System.Drawing.Point(12, 747);
			btnInvoiceList1.Name = "btnInvoiceList1";
			btnInvoiceList1.Size = new System.Drawing.Size(84, 21);
			btnInvoiceList1.TabIndex = 27;
			btnInvoiceList1.Text = "&InvoiceList";
			btnInvoiceList1.UseVisualStyleBackColor = true;
            btnInvoiceList1.Visible = false;
			btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
			// 
			// dtpDueDate
			// 
			dtpDueDate.CustomFormat = "dd/MM/yy";
			dtpDueDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dtpDueDate.Location = new System.Drawing.Point(874, 39);
			dtpDueDate.Name = "dtpDueDate";
			dtpDueDate.Size = new System.Drawing.Size(73, 24);
			dtpDueDate.TabIndex = 22;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			label5.ForeColor = System.Drawing.Color.Purple;
			label5.Location = new System.Drawing.Point(796, 43);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(41, 17);
			label5.TabIndex = 20;
			label5.Text = "Days:";
			// 
			// txtPaymentDays
			// 
			txtPaymentDays.Location = new System.Drawing.Point(837, 39);
			txtPaymentDays.Name = "txtPaymentDays";
			txtPaymentDays.Size = new System.Drawing.Size(38, 21);
			txtPaymentDays.TabIndex = 21;
			txtPaymentDays.TextChanged += new System.EventHandler(txtPaymentDays_TextChanged);
			txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtPaymentDays_KeyPress);
			// 
			// cmbsendSMS
			// 
			cmbsendSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbsendSMS.FormattingEnabled = true;
			cmbsendSMS.Location = new System.Drawing.Point(12, 747);
			cmbsendSMS.Name = "cmbsendSMS";
			cmbsendSMS.Size = new System.Drawing.Size(84, 23);
			cmbsendSMS.TabIndex = 10;
			cmbsendSMS.Visible = false;
			// 
			// cmbPaidType
			// 
			cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbPaidType.FormattingEnabled = true;
			cmbPaidType.Location = new System.Drawing.Point(178, 65);
			cmbPaidType.Name = "cmbPaidType";
			cmbPaidType.Size = new System.Drawing.Size(166, 23);
			cmbPaidType.TabIndex = 26;
			cmbPaidType.SelectedIndexChanged += new System.EventHandler(cmbPaidType_SelectedIndexChanged);
			// 
			// btnTransport
			// 
			btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnTransport.ForeColor = System.Drawing.Color.Purple;
			btnTransport.Location = new System.Drawing.Point(12, 747);
			btnTransport.Name = "btnTransport";
			btnTransport.Size = new System.Drawing.Size(84, 21);
			btnTransport.TabIndex = 2;
			btnTransport.Text = "&Transport";
			btnTransport.UseVisualStyleBackColor = true;
            btnTransport.Visible = false;
			// 
			// btnInvoiceNew
			// 
			btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
			btnInvoiceNew.Location = new System.Drawing.Point(12, 747);
			btnInvoiceNew.Name = "btnInvoiceNew";
			btnInvoiceNew.Size = new System.Drawing.Size(84, 21);
			btnInvoiceNew.TabIndex = 34;
			btnInvoiceNew.Text = "&Invoice";
			btnInvoiceNew.UseVisualStyleBackColor = true;
            btnInvoiceNew.Visible = false;
			btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
			// 
			// btnAgenDuelist
			// 
			btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
			btnAgenDuelist.Location = new System.Drawing.Point(12, 747);
			btnAgenDuelist.Name = "btnAgenDuelist";
			btnAgenDuelist.Size = new System.Drawing.Size(84, 21);
			btnAgenDuelist.TabIndex = 31;
			btnAgenDuelist.Text = "&Agent Due List";
			btnAgenDuelist.UseVisualStyleBackColor = true;
            btnAgenDuelist.Visible = false;
			btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
			// 
			// btnPackingSlip
			// 
			btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
			btnPackingSlip.Location = new System.Drawing.Point(12, 747);
			btnPackingSlip.Name = "btnPackingSlip";
			btnPackingSlip.Size = new System.Drawing.Size(84, 21);
			btnPackingSlip.TabIndex = 1;
			btnPackingSlip.Text = "Packing\r\nSlip";
			btnPackingSlip.UseVisualStyleBackColor = true;
            btnPackingSlip.Visible = false;
			btnPackingSlip.Click += new System.EventHandler(this.btnPackingSlip_Click);
			// 
			// btnInvoiceList
			// 
			btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
			btnInvoiceList.Location = new System.Drawing.Point(12, 747);
			btnInvoiceList.Name = "btnInvoiceList";
			btnInvoiceList.Size = new System.Drawing.Size(84, 21);
			btnInvoiceList.TabIndex = 3;
			btnInvoiceList.Text = "&InvoiceList";
			btnInvoiceList.UseVisualStyleBackColor = true;
            btnInvoiceList.Visible = false;
			// 
			// btnsalesRegister
			// 
			btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
			btnsalesRegister.Location = new System.Drawing.Point(12, 747);
			btnsalesRegister.Name = "btnsalesRegister";
			btnsalesRegister.Size = new System.Drawing.Size(84, 21);
			btnsalesRegister.TabIndex = 29;
			btnsalesRegister.Text = "Sales Reg.";
			btnsalesRegister.UseVisualStyleBackColor = true;
            btnsalesRegister.Visible = false;
			btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
			// 
			// btnDueList
			// 
			btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnDueList.ForeColor = System.Drawing.Color.Purple;
			btnDueList.Location = new System.Drawing.Point(12, 747);
			btnDueList.Name = "btnDueList";
			btnDueList.Size = new System.Drawing.Size(84, 21);
			btnDueList.TabIndex = 30;
			btnDueList.Text = "&Cust Due List";
			btnDueList.UseVisualStyleBackColor = true;
            btnDueList.Visible = false;
			btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
			// 
			// btnFilter
			// 
			btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnFilter.ForeColor = System.Drawing.Color.Purple;
			btnFilter.Location = new System.Drawing.Point(953, 13);
			btnFilter.Name = "btnFilter";
			btnFilter.Size = new System.Drawing.Size(46, 25);
			btnFilter.TabIndex = 32;
			btnFilter.Text = "&Filter";
			btnFilter.UseVisualStyleBackColor = true;
			btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// pnlHeader
			// 
			pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			pnlHeader.Controls.Add(lblHeader);
			pnlHeader.Location = new System.Drawing.Point(6, 12);
			pnlHeader.Name = "pnlHeader";
			pnlHeader.Size = new System.Drawing.Size(1010, 25);
			pnlHeader.TabIndex = 0;
			// 
			// lblHeader
			// 
			lblHeader.BackColor = System.Drawing.Color.Turquoise;
			lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			lblHeader.Location = new System.Drawing.Point(172, 1);
			lblHeader.Name = "lblHeader";
			lblHeader.Size = new System.Drawing.Size(729, 19);
			lblHeader.TabIndex = 2;
			lblHeader.Text = "GST INVOICE  LIST";
			lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lblHeader.Click += new System.EventHandler(lblHeader_Click);
			// 
			// cmbsales
			// 
			cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbsales.FormattingEnabled = true;
			cmbsales.Location = new System.Drawing.Point(260, 12);
			cmbsales.Name = "cmbsales";
			cmbsales.Size = new System.Drawing.Size(144, 23);
			cmbsales.TabIndex = 11;
			cmbsales.SelectedIndexChanged += new System.EventHandler(cmbSales_SelectedIndexChanged);
			// 
			// gbWork
			// 
			gbWork.Controls.Add(groupBox1);
			gbWork.Controls.Add(gbWork1);
			gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gbWork.Location = new System.Drawing.Point(6, 44);
			gbWork.Name = "gbWork";
			gbWork.Size = new System.Drawing.Size(1010, 560);
			gbWork.TabIndex = 1;
			gbWork.TabStop = false;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(label13);
			groupBox1.Controls.Add(cmbCommission);
			groupBox1.Controls.Add(this.amPeriod);
			groupBox1.Controls.Add(amisysPeriod1);
			groupBox1.Controls.Add(checkBox1);
			groupBox1.Controls.Add(txtBaleNo);
			groupBox1.Controls.Add(label17);
			groupBox1.Controls.Add(alstagent);
			groupBox1.Controls.Add(label10);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(btnFilter);
			groupBox1.Controls.Add(alstFilter);
			groupBox1.Controls.Add(cmbFilter);
			groupBox1.Controls.Add(CmbUser);
			groupBox1.Controls.Add(cmbyesno);
			groupBox1.Controls.Add(txtAmountFrom);
			groupBox1.Controls.Add(txtInvoiceNo);
			groupBox1.Controls.Add(label12);
			groupBox1.Controls.Add(label8);
			groupBox1.Controls.Add(dtpDueDate);
			groupBox1.Controls.Add(txtAmountTo);
			groupBox1.Controls.Add(cmbPaidType);
			groupBox1.Controls.Add(label9);
			groupBox1.Controls.Add(label5);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(cmbCashCredit);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(txtLrNo);
			groupBox1.Controls.Add(txtPaymentDays);
			groupBox1.Controls.Add(label14);
			groupBox1.Controls.Add(label11);
			groupBox1.Controls.Add(txtTransport);
			groupBox1.Controls.Add(txtCity);
			groupBox1.Location = new System.Drawing.Point(4, 9);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(1004, 93);
			groupBox1.TabIndex = 179;
			groupBox1.TabStop = false;
			groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			label13.ForeColor = System.Drawing.Color.IndianRed;
			label13.Location = new System.Drawing.Point(347, 67);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(45, 17);
			label13.TabIndex = 27;
			label13.Text = "Comm";
			// 
			// cmbCommission
			// 
			cmbCommission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbCommission.FormattingEnabled = true;
			cmbCommission.Location = new System.Drawing.Point(402, 64);
			cmbCommission.Name = "cmbCommission";
			cmbCommission.Size = new System.Drawing.Size(114, 23);
			cmbCommission.TabIndex = 28;
			cmbCommission.SelectedIndexChanged += new System.EventHandler(cmbCommission_SelectedIndexChanged);


            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(16, 9);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);

            amisysPeriod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            amisysPeriod1.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            amisysPeriod1.Location = new System.Drawing.Point(669, 62);
            amisysPeriod1.Month = "0";
            amisysPeriod1.Name = "amisysPeriod1";
            amisysPeriod1.Period = "MONTHWISE";
            amisysPeriod1.Size = new System.Drawing.Size(328, 26);
            amisysPeriod1.TabIndex = 31;
            amisysPeriod1.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            checkBox1.Location = new System.Drawing.Point(586, 66);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(87, 21);
            checkBox1.TabIndex = 30;
            checkBox1.Text = "Rcvd Date";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
            // 
            // txtBaleNo
            // 
            txtBaleNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtBaleNo.Location = new System.Drawing.Point(71, 64);
            txtBaleNo.Name = "txtBaleNo";
            txtBaleNo.Size = new System.Drawing.Size(101, 24);
            txtBaleNo.TabIndex = 25;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label17.ForeColor = System.Drawing.Color.IndianRed;
            label17.Location = new System.Drawing.Point(5, 66);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(60, 17);
            label17.TabIndex = 24;
            label17.Text = "Bale No :";
            // 
            // alstagent
            // 
            alstagent.Location = new System.Drawing.Point(402, 39);
            alstagent.Name = "alstagent";
            alstagent.SelId = 0;
            alstagent.SelText = "";
            alstagent.Size = new System.Drawing.Size(180, 22);
            alstagent.TabIndex = 16;
            alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstagent_SelIndexChanged);
            alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstagent_ShowList);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(5, 13);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(15, 17);
            label10.TabIndex = 0;
            label10.Text = "&0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.IndianRed;
            label2.Location = new System.Drawing.Point(347, 43);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 17);
            label2.TabIndex = 15;
            label2.Text = "&8 Agent:";
            // 
            // alstFilter
            // 
            alstFilter.Location = new System.Drawing.Point(431, 15);
            alstFilter.Name = "alstFilter";
            alstFilter.SelId = 0;
            alstFilter.SelText = "";
            alstFilter.Size = new System.Drawing.Size(151, 22);
            alstFilter.TabIndex = 4;
            alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // CmbUser
            // 
            CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbUser.FormattingEnabled = true;
            CmbUser.Location = new System.Drawing.Point(948, 39);
            CmbUser.Name = "CmbUser";
            CmbUser.Size = new System.Drawing.Size(53, 23);
            CmbUser.TabIndex = 23;
            CmbUser.Visible = false;
            CmbUser.SelectedIndexChanged += new System.EventHandler(CmbUser_SelectedIndexChanged_1);
            // 
            // txtAmountFrom
            // 
            txtAmountFrom.Location = new System.Drawing.Point(656, 39);
            txtAmountFrom.Name = "txtAmountFrom";
            txtAmountFrom.Size = new System.Drawing.Size(55, 21);
            txtAmountFrom.TabIndex = 18;
            txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtAmountFrom_KeyPress);
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Location = new System.Drawing.Point(656, 15);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new System.Drawing.Size(55, 21);
            txtInvoiceNo.TabIndex = 6;
            txtInvoiceNo.TextChanged += new System.EventHandler(txtInvoiceNo_TextChanged);
            txtInvoiceNo.Leave += new System.EventHandler(txtInvoiceNo_Leave);
            txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtInvoiceNo_KeyPress);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(346, 19);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(15, 17);
            label12.TabIndex = 2;
            label12.Text = "&1";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label8.ForeColor = System.Drawing.Color.IndianRed;
            label8.Location = new System.Drawing.Point(582, 43);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(79, 17);
            label8.TabIndex = 17;
            label8.Text = "&9 Amt From:";
            // 
            // txtAmountTo
            // 
            txtAmountTo.Location = new System.Drawing.Point(741, 39);
            txtAmountTo.Name = "txtAmountTo";
            txtAmountTo.Size = new System.Drawing.Size(55, 21);
            txtAmountTo.TabIndex = 19;
            txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtAmountTo_KeyPress);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label9.ForeColor = System.Drawing.Color.IndianRed;
            label9.Location = new System.Drawing.Point(712, 43);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(26, 17);
            label9.TabIndex = 18;
            label9.Text = "To:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.IndianRed;
            label4.Location = new System.Drawing.Point(712, 19);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 17);
            label4.TabIndex = 7;
            label4.Text = "&3LR:";
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new System.Drawing.Point(177, 40);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new System.Drawing.Size(167, 23);
            cmbCashCredit.TabIndex = 13;
            cmbCashCredit.SelectedIndexChanged += new System.EventHandler(cmbCashCredit_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.IndianRed;
            label3.Location = new System.Drawing.Point(582, 19);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(61, 17);
            label3.TabIndex = 5;
            label3.Text = "&2 Inv No:";
            // 
            // txtLrNo
            // 
            txtLrNo.Location = new System.Drawing.Point(741, 15);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new System.Drawing.Size(55, 21);
            txtLrNo.TabIndex = 8;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(796, 19);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(44, 17);
            label14.TabIndex = 9;
            label14.Text = "&4 City:";
            label14.Click += new System.EventHandler(label14_Click);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label11.ForeColor = System.Drawing.Color.Purple;
            label11.Location = new System.Drawing.Point(5, 43);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(48, 17);
            label11.TabIndex = 11;
            label11.Text = "&5Tran :";
            label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // txtTransport
            // 
            txtTransport.Location = new System.Drawing.Point(71, 40);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new System.Drawing.Size(101, 21);
            txtTransport.TabIndex = 12;
            txtTransport.TextChanged += new System.EventHandler(txtTransport_TextChanged);
            txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(txtTransport_KeyDown);
            // 
            // txtCity
            // 
            txtCity.Location = new System.Drawing.Point(837, 15);
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(110, 21);
            txtCity.TabIndex = 10;
            txtCity.TextChanged += new System.EventHandler(txtCity_TextChanged);
            txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(txtCity_KeyDown);
            // 
            // gbWork1
            // 
            gbWork1.Controls.Add(label52);
            gbWork1.Controls.Add(cmbRegisterd);
            gbWork1.Controls.Add(cmbLocalOutStation);
            gbWork1.Controls.Add(panel1);
            gbWork1.Controls.Add(this.btnGenerateComm);
            gbWork1.Controls.Add(label15);
            gbWork1.Controls.Add(chkshowLastyer);
            gbWork1.Controls.Add(this.txtAgnetCommPer);
            gbWork1.Controls.Add(dataGridView1);
            gbWork1.Controls.Add(chkSelectAll);
            gbWork1.Controls.Add(txtSerch);
            gbWork1.Controls.Add(cmbsales);
            gbWork1.Controls.Add(this.BtnUpAComm);
            gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            gbWork1.Location = new System.Drawing.Point(4, 100);
            gbWork1.Name = "gbWork1";
            gbWork1.Size = new System.Drawing.Size(1002, 453);
            gbWork1.TabIndex = 0;
            gbWork1.TabStop = false;

            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label52.ForeColor = System.Drawing.Color.Purple;
            label52.Location = new System.Drawing.Point(517, 15);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(87, 17);
            label52.TabIndex = 177;
            label52.Text = "Invoice Type:";
            // 
            // cmbRegisterd
            // 
            cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            cmbRegisterd.FormattingEnabled = true;
            cmbRegisterd.Location = new System.Drawing.Point(606, 12);
            cmbRegisterd.Name = "cmbRegisterd";
            cmbRegisterd.Size = new System.Drawing.Size(111, 23);
            cmbRegisterd.TabIndex = 176;
            cmbRegisterd.SelectedIndexChanged += new System.EventHandler(cmbRegisterd_SelectedIndexChanged);
            // 
            // cmbLocalOutStation
            // 
            cmbLocalOutStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbLocalOutStation.FormattingEnabled = true;
            cmbLocalOutStation.Location = new System.Drawing.Point(410, 12);
            cmbLocalOutStation.Name = "cmbLocalOutStation";
            cmbLocalOutStation.Size = new System.Drawing.Size(106, 23);
            cmbLocalOutStation.TabIndex = 170;
            cmbLocalOutStation.SelectedIndexChanged += new System.EventHandler(cmbLocalOutStation_SelectedIndexChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(chkWithPymtDays);
            panel1.Controls.Add(chkShowreference);
            panel1.Controls.Add(rdgeneomm);
            panel1.Controls.Add(rdwogeneomm);
            panel1.Controls.Add(rdall);
            panel1.Location = new System.Drawing.Point(111, 101);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(614, 150);
            panel1.TabIndex = 169;
            panel1.Visible = false;
            chkWithPymtDays.AutoSize = true;
            chkWithPymtDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkWithPymtDays.Location = new System.Drawing.Point(13, 14);
            chkWithPymtDays.Name = "chkWithPymtDays";
            chkWithPymtDays.Size = new System.Drawing.Size(107, 19);
            chkWithPymtDays.TabIndex = 168;
            chkWithPymtDays.Text = "With PymtDays";
            chkWithPymtDays.UseVisualStyleBackColor = true;
            chkWithPymtDays.Click += new System.EventHandler(chkWithPymtDays_Click);
            // 
            // chkShowreference
            // 
            chkShowreference.AutoSize = true;
            chkShowreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkShowreference.Location = new System.Drawing.Point(13, 39);
            chkShowreference.Name = "chkShowreference";
            chkShowreference.Size = new System.Drawing.Size(73, 19);
            chkShowreference.TabIndex = 2;
            chkShowreference.Text = "Op refer.";
            chkShowreference.UseVisualStyleBackColor = true;
            chkShowreference.Visible = false;
            chkShowreference.CheckedChanged += new System.EventHandler(chkShowreference_CheckedChanged);
            // 
            // rdgeneomm
            // 
            rdgeneomm.AutoSize = true;
            rdgeneomm.BackColor = System.Drawing.Color.Transparent;
            rdgeneomm.Location = new System.Drawing.Point(13, 64);
            rdgeneomm.Name = "rdgeneomm";
            rdgeneomm.Size = new System.Drawing.Size(119, 21);
            rdgeneomm.TabIndex = 4;
            rdgeneomm.TabStop = true;
            rdgeneomm.Text = "With GenComm";
            rdgeneomm.UseVisualStyleBackColor = false;
            rdgeneomm.Visible = false;
            // 
            // rdwogeneomm
            // 
            rdwogeneomm.AutoSize = true;
            rdwogeneomm.BackColor = System.Drawing.Color.Transparent;
            rdwogeneomm.Location = new System.Drawing.Point(13, 91);
            rdwogeneomm.Name = "rdwogeneomm";
            rdwogeneomm.Size = new System.Drawing.Size(141, 21);
            rdwogeneomm.TabIndex = 5;
            rdwogeneomm.TabStop = true;
            rdwogeneomm.Text = "WithOut GenComm";
            rdwogeneomm.UseVisualStyleBackColor = false;
            rdwogeneomm.Visible = false;
            rdwogeneomm.CheckedChanged += new System.EventHandler(rdwogeneomm_CheckedChanged);
            // 
            // rdall
            // 
            rdall.AutoSize = true;
            rdall.BackColor = System.Drawing.Color.Transparent;
            rdall.Location = new System.Drawing.Point(13, 118);
            rdall.Name = "rdall";
            rdall.Size = new System.Drawing.Size(46, 21);
            rdall.TabIndex = 3;
            rdall.TabStop = true;
            rdall.Text = "&ALL";
            rdall.UseVisualStyleBackColor = false;
            rdall.Visible = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label15.ForeColor = System.Drawing.Color.IndianRed;
            label15.Location = new System.Drawing.Point(211, 15);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(48, 17);
            label15.TabIndex = 33;
            label15.Text = "Sales : ";
            // 
            // chkshowLastyer
            // 
            chkshowLastyer.AutoSize = true;
            chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkshowLastyer.Location = new System.Drawing.Point(88, 13);
            chkshowLastyer.Name = "chkshowLastyer";
            chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            chkshowLastyer.TabIndex = 1;
            chkshowLastyer.Text = "LastYear Record";
            chkshowLastyer.UseVisualStyleBackColor = true;
            chkshowLastyer.CheckedChanged += new System.EventHandler(chkshowLastyer_CheckedChanged);
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Check});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.Location = new System.Drawing.Point(3, 36);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridView1.Size = new System.Drawing.Size(975, 382);
            dataGridView1.TabIndex = 7;
            dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellMouseLeave);
            dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            dataGridView1.DoubleClick += new System.EventHandler(dataGridView1_DoubleClick);
            dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellClick);
            dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(dataGridView1_KeyDown);
            dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellEnter);
            // 
            // Check
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            Check.DefaultCellStyle = dataGridViewCellStyle4;
            Check.HeaderText = "";
            Check.Name = "Check";
            Check.ReadOnly = true;
            Check.Width = 20;
            // 
            // chkSelectAll
            // 
            chkSelectAll.AutoSize = true;
            chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chkSelectAll.Location = new System.Drawing.Point(6, 11);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new System.Drawing.Size(76, 19);
            chkSelectAll.TabIndex = 0;
            chkSelectAll.Text = "Select &All";
            chkSelectAll.UseVisualStyleBackColor = true;
            chkSelectAll.Click += new System.EventHandler(chkSelectAll_Click);
            chkSelectAll.CheckedChanged += new System.EventHandler(chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            txtSerch.Location = new System.Drawing.Point(748, 11);
            txtSerch.Name = "txtSerch";
            txtSerch.Size = new System.Drawing.Size(250, 24);
            txtSerch.TabIndex = 6;
            txtSerch.TextChanged += new System.EventHandler(txtSerch_TextChanged);
            txtSerch.Leave += new System.EventHandler(txtSerch_Leave);
            // 
            // gbMain
            // 
            gbMain.Controls.Add(this.pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            gbMain.Location = new System.Drawing.Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new System.Drawing.Size(1036, 669);
            gbMain.TabIndex = 0;
            gbMain.TabStop = false;
            gbMain.Enter += new System.EventHandler(gbMain_Enter);
            // 
            // frmGInvoicePrirotorList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1040, 672);
            this.Controls.Add(btnTransport);
            this.Controls.Add(btnsalesRegister);
            this.Controls.Add(cmbsendSMS);
            this.Controls.Add(btnInvoiceNew);
            this.Controls.Add(gbMain);
            this.Controls.Add(btnInvoiceList1);
            this.Controls.Add(btnInvoiceList);
            this.Controls.Add(btnDueList);
            this.Controls.Add(btnChalln);
            this.Controls.Add(btnPackingSlip);
            this.Controls.Add(btnAgenDuelist);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmGInvoicePrirotorList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGInvoicePrirotorList_Load);
            this.Activated += new System.EventHandler(this.frmGInvoicePrirotorList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGInvoicePrirotorList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGInvoicePrirotorList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
            gbWork.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbWork1.ResumeLayout(false);
            gbWork1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
