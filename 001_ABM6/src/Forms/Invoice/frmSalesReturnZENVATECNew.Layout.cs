/*
 * Builds the form's nested panels, group boxes, grids and entry fields, and wires their events to
 * the form's handlers.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{    
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Layout stays suspended until every child control is added, then resumes, so positions
        /// are calculated only once.
        /// </summary>
        private void InitializeComponent()
        {
            cmbSales = new System.Windows.Forms.ComboBox();
            chkPrintPreview = new System.Windows.Forms.CheckBox();
            btnCancel = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            pnlHeader = new System.Windows.Forms.Panel();
            txtSalesManPer = new System.Windows.Forms.TextBox();
            lblHeader = new System.Windows.Forms.Label();
            cmbSCommtype = new System.Windows.Forms.ComboBox();
            txtCity = new System.Windows.Forms.TextBox();
            gbWork = new System.Windows.Forms.GroupBox();
            txtTransportDetail = new System.Windows.Forms.TextBox();
            label41 = new System.Windows.Forms.Label();
            alstTransport = new ObbeNix.ObbeNixGrid();
            alstSalesMan = new ObbeNix.ObbeNixGrid();
            label26 = new System.Windows.Forms.Label();
            cmbTax2 = new System.Windows.Forms.ComboBox();
            cmbTax1 = new System.Windows.Forms.ComboBox();
            cmbInvType = new System.Windows.Forms.ComboBox();
            cmbtaxtype = new System.Windows.Forms.ComboBox();
            label31 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtRecAmt = new System.Windows.Forms.TextBox();
            txtTotal = new System.Windows.Forms.TextBox();
            DataGridView2 = new System.Windows.Forms.DataGridView();
            label30 = new System.Windows.Forms.Label();
            btnTransaction = new System.Windows.Forms.Button();
            txtmtrs = new System.Windows.Forms.TextBox();
            txtColorId = new System.Windows.Forms.TextBox();
            cmbPCSMtrs = new System.Windows.Forms.ComboBox();
            label28 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            txtBarCode = new System.Windows.Forms.TextBox();
            btnAdd = new System.Windows.Forms.Button();
            txtColor = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            alstItem = new ObbeNix.WeldanoItemListGrid();
            cmbGroup = new System.Windows.Forms.ComboBox();
            txtRate = new System.Windows.Forms.TextBox();
            label22 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            txtPcs = new System.Windows.Forms.TextBox();
            alstAgent = new ObbeNix.ObbeNixGrid();
            alstHaste = new ObbeNix.ObbeNixGrid();
            label23 = new System.Windows.Forms.Label();
            txtNoOfBales = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            txtOrderNo = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            txtBaleNo = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            alstcustomerNew = new ObbeNix.ObbeNixGrid();
            txtAgentComPer = new System.Windows.Forms.TextBox();
            txtCustClosing = new System.Windows.Forms.TextBox();
            cmbCashCredit = new System.Windows.Forms.ComboBox();
            txtDeliveryAt = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            txtRemarks = new System.Windows.Forms.TextBox();
            dtpChallanDate = new System.Windows.Forms.DateTimePicker();
            dtpLrDate = new System.Windows.Forms.DateTimePicker();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            txtChallanNo = new System.Windows.Forms.TextBox();
            txtLrNo = new System.Windows.Forms.TextBox();
            txtInvNo = new System.Windows.Forms.TextBox();
            txtInvoiceNo = new System.Windows.Forms.TextBox();
            txtSuffix = new System.Windows.Forms.TextBox();
            txtPrefix = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            pnlFooter = new System.Windows.Forms.Panel();
            chkHideAddress = new System.Windows.Forms.CheckBox();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            gbMain = new System.Windows.Forms.GroupBox();
            amisysItemListGrid1 = new ObbeNix.WeldanoItemListGrid();
            pnlHeader.SuspendLayout();
            gbWork.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            pnlFooter.SuspendLayout();
            gbMain.SuspendLayout();
            SuspendLayout();
            // 
            // cmbSales
            // 
            cmbSales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSales.FormattingEnabled = true;
            cmbSales.Location = new System.Drawing.Point(856, 12);
            cmbSales.Name = "cmbSales";
            cmbSales.Size = new System.Drawing.Size(148, 23);
            cmbSales.TabIndex = 24;
            cmbSales.SelectedIndexChanged += new EventHandler(cmbSales_SelectedIndexChanged);
            cmbSales.Enter += new EventHandler(cmbSales_Enter);
            // 
            // chkPrintPreview
            // 
            chkPrintPreview.AutoSize = true;
            chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            chkPrintPreview.Location = new System.Drawing.Point(2, 2);
            chkPrintPreview.Name = "chkPrintPreview";
            chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            chkPrintPreview.TabIndex = 5;
            chkPrintPreview.Text = "Print Preview";
            chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.ForeColor = System.Drawing.Color.Purple;
            btnCancel.Location = new System.Drawing.Point(482, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(95, 25);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSave.ForeColor = System.Drawing.Color.Purple;
            btnSave.Location = new System.Drawing.Point(382, 5);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(95, 25);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // pnlHeader
            // 
            pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlHeader.Controls.Add(txtSalesManPer);
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Controls.Add(cmbSCommtype);
            pnlHeader.Location = new System.Drawing.Point(6, 15);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new System.Drawing.Size(1010, 25);
            pnlHeader.TabIndex = 2;
            // 
            // txtSalesManPer
            // 
            txtSalesManPer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            txtSalesManPer.Location = new System.Drawing.Point(79, -1);
            txtSalesManPer.Name = "txtSalesManPer";
            txtSalesManPer.Size = new System.Drawing.Size(38, 24);
            txtSalesManPer.TabIndex = 247;
            txtSalesManPer.Visible = false;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic);
            lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblHeader.Location = new System.Drawing.Point(268, 6);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(486, 13);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "ADD NEW INVOICE";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbSCommtype
            // 
            cmbSCommtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSCommtype.FormattingEnabled = true;
            cmbSCommtype.Location = new System.Drawing.Point(5, 2);
            cmbSCommtype.Name = "cmbSCommtype";
            cmbSCommtype.Size = new System.Drawing.Size(68, 23);
            cmbSCommtype.TabIndex = 246;
            cmbSCommtype.Visible = false;
            // 
            // txtCity
            // 
            txtCity.Enabled = false;
            txtCity.Location = new System.Drawing.Point(381, 13);
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(109, 24);
            txtCity.TabIndex = 105;
            txtCity.Visible = false;
            // 
            // gbWork
            // 
            gbWork.Controls.Add(txtTransportDetail);
            gbWork.Controls.Add(label41);
            gbWork.Controls.Add(alstTransport);
            gbWork.Controls.Add(alstSalesMan);
            gbWork.Controls.Add(label26);
            gbWork.Controls.Add(cmbTax2);
            gbWork.Controls.Add(cmbTax1);
            gbWork.Controls.Add(cmbInvType);
            gbWork.Controls.Add(cmbtaxtype);
            gbWork.Controls.Add(label31);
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
            gbWork.Controls.Add(cmbCashCredit);
            gbWork.Controls.Add(cmbSales);
            gbWork.Controls.Add(txtDeliveryAt);
            gbWork.Controls.Add(label8);
            gbWork.Controls.Add(label21);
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
            gbWork.Controls.Add(label10);
            gbWork.Controls.Add(label9);
            gbWork.Controls.Add(label5);
            gbWork.Controls.Add(label4);
            gbWork.Controls.Add(label3);
            gbWork.Controls.Add(label2);
            gbWork.Controls.Add(label1);
            gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            gbWork.ForeColor = System.Drawing.Color.Maroon;
            gbWork.Location = new System.Drawing.Point(6, 40);
            gbWork.Name = "gbWork";
            gbWork.Size = new System.Drawing.Size(1010, 560);
            gbWork.TabIndex = 0;
            gbWork.TabStop = false;
            // 
            // txtTransportDetail
            // 
            txtTransportDetail.Location = new System.Drawing.Point(328, 109);
            txtTransportDetail.Name = "txtTransportDetail";
            txtTransportDetail.Size = new System.Drawing.Size(162, 24);
            txtTransportDetail.TabIndex = 17;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label41.ForeColor = System.Drawing.Color.Purple;
            label41.Location = new System.Drawing.Point(283, 111);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(47, 17);
            label41.TabIndex = 260;
            label41.Text = "Check:";
            // 
            // alstTransport
            // 
            alstTransport.Location = new System.Drawing.Point(114, 109);
            alstTransport.Name = "alstTransport";
            alstTransport.SelId = 0;
            alstTransport.SelText = "";
            alstTransport.Size = new System.Drawing.Size(167, 22);
            alstTransport.TabIndex = 16;
            alstTransport.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstTransport_ShowList);
            alstTransport.Enter += new EventHandler(alstTransport_Enter);
            // 
            // alstSalesMan
            // 
            alstSalesMan.Location = new System.Drawing.Point(578, 84);
            alstSalesMan.Name = "alstSalesMan";
            alstSalesMan.SelId = 0;
            alstSalesMan.SelText = "";
            alstSalesMan.Size = new System.Drawing.Size(208, 22);
            alstSalesMan.TabIndex = 30;
            alstSalesMan.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstSalesMan_SelIndexChanged);
            alstSalesMan.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstSalesMan_ShowList);
            alstSalesMan.Enter += new EventHandler(alstSalesMan_Enter);
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label26.ForeColor = System.Drawing.Color.Purple;
            label26.Location = new System.Drawing.Point(504, 88);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(72, 17);
            label26.TabIndex = 245;
            label26.Text = "&Sales Man:";
            // 
            // cmbTax2
            // 
            cmbTax2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTax2.FormattingEnabled = true;
            cmbTax2.Location = new System.Drawing.Point(732, 36);
            cmbTax2.Name = "cmbTax2";
            cmbTax2.Size = new System.Drawing.Size(153, 23);
            cmbTax2.TabIndex = 26;
            cmbTax2.SelectedIndexChanged += new EventHandler(cmbTax2_SelectedIndexChanged);
            // 
            // cmbTax1
            // 
            cmbTax1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTax1.FormattingEnabled = true;
            cmbTax1.Location = new System.Drawing.Point(578, 36);
            cmbTax1.Name = "cmbTax1";
            cmbTax1.Size = new System.Drawing.Size(153, 23);
            cmbTax1.TabIndex = 25;
            cmbTax1.SelectedIndexChanged += new EventHandler(cmbTax1_SelectedIndexChanged);
            // 
            // cmbInvType
            // 
            cmbInvType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbInvType.FormattingEnabled = true;
            cmbInvType.Location = new System.Drawing.Point(705, 13);
            cmbInvType.Name = "cmbInvType";
            cmbInvType.Size = new System.Drawing.Size(83, 23);
            cmbInvType.TabIndex = 23;
            cmbInvType.SelectedIndexChanged += new EventHandler(cmbInvType_SelectedIndexChanged);
            // 
            // cmbtaxtype
            // 
            cmbtaxtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbtaxtype.FormattingEnabled = true;
            cmbtaxtype.Location = new System.Drawing.Point(578, 12);
            cmbtaxtype.Name = "cmbtaxtype";
            cmbtaxtype.Size = new System.Drawing.Size(71, 23);
            cmbtaxtype.TabIndex = 22;
            cmbtaxtype.SelectedIndexChanged += new EventHandler(cmbtaxtype_SelectedIndexChanged);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label31.ForeColor = System.Drawing.Color.Purple;
            label31.Location = new System.Drawing.Point(653, 15);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(51, 17);
            label31.TabIndex = 239;
            label31.Text = "Invoice";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label32.ForeColor = System.Drawing.Color.Purple;
            label32.Location = new System.Drawing.Point(513, 15);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(63, 17);
            label32.TabIndex = 238;
            label32.Text = "Tax Type:";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtRecAmt);
            groupBox2.Controls.Add(txtTotal);
            groupBox2.Controls.Add(DataGridView2);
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
            groupBox2.Controls.Add(alstItem);
            groupBox2.Controls.Add(cmbGroup);
            groupBox2.Controls.Add(txtRate);
            groupBox2.Controls.Add(label22);
            groupBox2.Controls.Add(label25);
            groupBox2.Controls.Add(txtPcs);
            groupBox2.Location = new System.Drawing.Point(4, 157);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(1002, 399);
            groupBox2.TabIndex = 45;
            groupBox2.TabStop = false;
            // 
            // txtRecAmt
            // 
            txtRecAmt.Enabled = false;
            txtRecAmt.Location = new System.Drawing.Point(895, 285);
            txtRecAmt.Name = "txtRecAmt";
            txtRecAmt.Size = new System.Drawing.Size(101, 24);
            txtRecAmt.TabIndex = 49;
            // 
            // txtTotal
            // 
            txtTotal.Enabled = false;
            txtTotal.Location = new System.Drawing.Point(895, 256);
            txtTotal.Name = "txtTotal";
            txtTotal.Size = new System.Drawing.Size(101, 24);
            txtTotal.TabIndex = 48;
            txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTotal.TextChanged += new EventHandler(txtTotal_TextChanged);
            // 
            // DataGridView2
            // 
            DataGridView2.AllowUserToDeleteRows = false;
            DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridView2.Location = new System.Drawing.Point(2, 252);
            DataGridView2.MultiSelect = false;
            DataGridView2.Name = "DataGridView2";
            DataGridView2.ReadOnly = true;
            DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            DataGridView2.Size = new System.Drawing.Size(803, 143);
            DataGridView2.TabIndex = 47;
            DataGridView2.CellValueChanged += new DataGridViewCellEventHandler(DataGridView2_CellValueChanged);
            DataGridView2.CellClick += new DataGridViewCellEventHandler(DataGridView2_CellClick);
            DataGridView2.CellEnter += new DataGridViewCellEventHandler(DataGridView2_CellEnter);
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(764, 11);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(36, 17);
            label30.TabIndex = 22;
            label30.Text = "Mtrs";
            // 
            // btnTransaction
            // 
            btnTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTransaction.Location = new System.Drawing.Point(707, 29);
            btnTransaction.Name = "btnTransaction";
            btnTransaction.Size = new System.Drawing.Size(35, 25);
            btnTransaction.TabIndex = 5;
            btnTransaction.Text = "::";
            btnTransaction.UseVisualStyleBackColor = true;
            btnTransaction.Click += new EventHandler(btnTransaction_Click);
            // 
            // txtmtrs
            // 
            txtmtrs.Location = new System.Drawing.Point(743, 29);
            txtmtrs.Name = "txtmtrs";
            txtmtrs.Size = new System.Drawing.Size(67, 24);
            txtmtrs.TabIndex = 6;
            txtmtrs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            txtmtrs.TextChanged += new EventHandler(txtmtrs_TextChanged);
            txtmtrs.KeyPress += new KeyPressEventHandler(txtRate_KeyPress);
            // 
            // txtColorId
            // 
            txtColorId.Location = new System.Drawing.Point(488, 60);
            txtColorId.Name = "txtColorId";
            txtColorId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtColorId.Size = new System.Drawing.Size(144, 24);
            txtColorId.TabIndex = 5;
            txtColorId.Visible = false;
            // 
            // cmbPCSMtrs
            // 
            cmbPCSMtrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPCSMtrs.FormattingEnabled = true;
            cmbPCSMtrs.Location = new System.Drawing.Point(811, 29);
            cmbPCSMtrs.Name = "cmbPCSMtrs";
            cmbPCSMtrs.Size = new System.Drawing.Size(71, 23);
            cmbPCSMtrs.TabIndex = 7;
            cmbPCSMtrs.SelectedIndexChanged += new EventHandler(cmbPCSMtrs_SelectedIndexChanged);
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(829, 11);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(37, 17);
            label28.TabIndex = 23;
            label28.Text = "Type";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label12.Location = new System.Drawing.Point(191, 11);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(61, 17);
            label12.TabIndex = 46;
            label12.Text = "Bar Code";
            // 
            // dataGridView1
            // 
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new System.Drawing.Point(2, 55);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dataGridView1.Size = new System.Drawing.Size(994, 195);
            dataGridView1.TabIndex = 10;
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.UserDeletingRow += new DataGridViewRowCancelEventHandler(dataGridView1_UserDeletingRow);
            dataGridView1.DoubleClick += new EventHandler(dataGridView1_DoubleClick);
            dataGridView1.UserDeletedRow += new DataGridViewRowEventHandler(dataGridView1_UserDeletedRow);
            dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
            dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridView1_EditingControlShowing);
            dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
            dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
            // 
            // txtBarCode
            // 
            txtBarCode.Location = new System.Drawing.Point(151, 29);
            txtBarCode.Name = "txtBarCode";
            txtBarCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtBarCode.Size = new System.Drawing.Size(144, 24);
            txtBarCode.TabIndex = 1;
            txtBarCode.Leave += new EventHandler(txtBarCode_Leave);
            // 
            // btnAdd
            // 
            btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAdd.Location = new System.Drawing.Point(947, 29);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(44, 25);
            btnAdd.TabIndex = 9;
            btnAdd.Text = "&Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // txtColor
            // 
            txtColor.Location = new System.Drawing.Point(487, 29);
            txtColor.Name = "txtColor";
            txtColor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtColor.Size = new System.Drawing.Size(158, 24);
            txtColor.TabIndex = 3;
            txtColor.KeyDown += new KeyEventHandler(txtColor_KeyDown);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label15.ForeColor = System.Drawing.Color.IndianRed;
            label15.Location = new System.Drawing.Point(663, 11);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(30, 17);
            label15.TabIndex = 1;
            label15.Text = "Qty";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(540, 11);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(39, 17);
            label14.TabIndex = 14;
            label14.Text = "Color";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label16.ForeColor = System.Drawing.Color.IndianRed;
            label16.Location = new System.Drawing.Point(899, 11);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(35, 17);
            label16.TabIndex = 0;
            label16.Text = "Rate";
            // 
            // alstItem
            // 
            alstItem.Location = new System.Drawing.Point(296, 29);
            alstItem.Name = "alstItem";
            alstItem.SelGroup = "";
            alstItem.SelGroupId = 0;
            alstItem.SelId = 0;
            alstItem.SelStrIds = "";
            alstItem.SelStrNames = "";
            alstItem.SelText = "";
            alstItem.Size = new System.Drawing.Size(190, 22);
            alstItem.TabIndex = 2;
            alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(alstItem_SelIndexChanged);
            alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(alstItem_ShowList);
            alstItem.Enter += new EventHandler(alstItem_Enter);
            // 
            // cmbGroup
            // 
            cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGroup.FormattingEnabled = true;
            cmbGroup.Location = new System.Drawing.Point(2, 29);
            cmbGroup.Name = "cmbGroup";
            cmbGroup.Size = new System.Drawing.Size(148, 23);
            cmbGroup.TabIndex = 0;
            // 
            // txtRate
            // 
            txtRate.Location = new System.Drawing.Point(883, 29);
            txtRate.Multiline = true;
            txtRate.Name = "txtRate";
            txtRate.Size = new System.Drawing.Size(63, 24);
            txtRate.TabIndex = 8;
            txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtRate.KeyPress += new KeyPressEventHandler(txtRate_KeyPress);
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(363, 11);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(72, 17);
            label22.TabIndex = 12;
            label22.Text = "Item Name";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(35, 11);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(76, 17);
            label25.TabIndex = 0;
            label25.Text = "Item &Group";
            // 
            // txtPcs
            // 
            txtPcs.Location = new System.Drawing.Point(646, 29);
            txtPcs.Multiline = true;
            txtPcs.Name = "txtPcs";
            txtPcs.Size = new System.Drawing.Size(60, 24);
            txtPcs.TabIndex = 4;
            txtPcs.KeyPress += new KeyPressEventHandler(txtPcs_KeyPress);
            // 
            // alstAgent
            // 
            alstAgent.Location = new System.Drawing.Point(578, 60);
            alstAgent.Name = "alstAgent";
            alstAgent.SelId = 0;
            alstAgent.SelText = "";
            alstAgent.Size = new System.Drawing.Size(292, 22);
            alstAgent.TabIndex = 28;
            alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstAgent_SelIndexChanged);
            alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstAgent_ShowList);
            alstAgent.Leave += new EventHandler(alstAgent_Leave);
            alstAgent.Enter += new EventHandler(alstAgent_Enter);
            // 
            // alstHaste
            // 
            alstHaste.Location = new System.Drawing.Point(836, 84);
            alstHaste.Name = "alstHaste";
            alstHaste.SelId = 0;
            alstHaste.SelText = "";
            alstHaste.Size = new System.Drawing.Size(169, 22);
            alstHaste.TabIndex = 31;
            alstHaste.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstHaste_ShowList);
            alstHaste.Enter += new EventHandler(alstHaste_Enter);
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label23.ForeColor = System.Drawing.Color.Purple;
            label23.Location = new System.Drawing.Point(792, 86);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(42, 17);
            label23.TabIndex = 235;
            label23.Text = "&Haste";
            // 
            // txtNoOfBales
            // 
            txtNoOfBales.Location = new System.Drawing.Point(867, 107);
            txtNoOfBales.Name = "txtNoOfBales";
            txtNoOfBales.Size = new System.Drawing.Size(137, 24);
            txtNoOfBales.TabIndex = 33;
            txtNoOfBales.KeyPress += new KeyPressEventHandler(txtNoOfBales_KeyPress);
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label19.ForeColor = System.Drawing.Color.Purple;
            label19.Location = new System.Drawing.Point(792, 110);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(69, 17);
            label19.TabIndex = 233;
            label19.Text = "No Of Bale";
            // 
            // dtpOrderDate
            // 
            dtpOrderDate.CustomFormat = "dd/MM/yyyy - dddd";
            dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpOrderDate.Location = new System.Drawing.Point(328, 60);
            dtpOrderDate.Name = "dtpOrderDate";
            dtpOrderDate.Size = new System.Drawing.Size(162, 24);
            dtpOrderDate.TabIndex = 11;
            // 
            // txtOrderNo
            // 
            txtOrderNo.Location = new System.Drawing.Point(114, 60);
            txtOrderNo.Name = "txtOrderNo";
            txtOrderNo.Size = new System.Drawing.Size(167, 24);
            txtOrderNo.TabIndex = 9;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label17.ForeColor = System.Drawing.Color.Purple;
            label17.Location = new System.Drawing.Point(284, 63);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(40, 17);
            label17.TabIndex = 12;
            label17.Text = "Date:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label18.ForeColor = System.Drawing.Color.Purple;
            label18.Location = new System.Drawing.Point(45, 63);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(66, 17);
            label18.TabIndex = 230;
            label18.Text = "Order No:";
            // 
            // txtBaleNo
            // 
            txtBaleNo.Location = new System.Drawing.Point(578, 107);
            txtBaleNo.Name = "txtBaleNo";
            txtBaleNo.Size = new System.Drawing.Size(208, 24);
            txtBaleNo.TabIndex = 32;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label20.ForeColor = System.Drawing.Color.Purple;
            label20.Location = new System.Drawing.Point(522, 110);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(54, 17);
            label20.TabIndex = 228;
            label20.Text = "BaleNo:";
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label43.ForeColor = System.Drawing.Color.Purple;
            label43.Location = new System.Drawing.Point(870, 63);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(83, 17);
            label43.TabIndex = 171;
            label43.Text = "Agent Comm";
            // 
            // alstcustomerNew
            // 
            alstcustomerNew.Location = new System.Drawing.Point(114, 13);
            alstcustomerNew.Name = "alstcustomerNew";
            alstcustomerNew.SelId = 0;
            alstcustomerNew.SelText = "";
            alstcustomerNew.Size = new System.Drawing.Size(266, 22);
            alstcustomerNew.TabIndex = 1;
            alstcustomerNew.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(alstcustomerNew_SelIndexChanged);
            alstcustomerNew.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(alstcustomerNew_ShowList);
            alstcustomerNew.Leave += new EventHandler(alstcustomerNew_Leave);
            alstcustomerNew.Enter += new EventHandler(alstcustomerNew_Enter);
            // 
            // txtAgentComPer
            // 
            txtAgentComPer.Location = new System.Drawing.Point(956, 60);
            txtAgentComPer.Name = "txtAgentComPer";
            txtAgentComPer.Size = new System.Drawing.Size(48, 24);
            txtAgentComPer.TabIndex = 29;
            txtAgentComPer.KeyPress += new KeyPressEventHandler(txtAgentComPer_KeyPress);
            // 
            // txtCustClosing
            // 
            txtCustClosing.Enabled = false;
            txtCustClosing.Location = new System.Drawing.Point(381, 12);
            txtCustClosing.Name = "txtCustClosing";
            txtCustClosing.Size = new System.Drawing.Size(109, 24);
            txtCustClosing.TabIndex = 2;
            // 
            // cmbCashCredit
            // 
            cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCashCredit.FormattingEnabled = true;
            cmbCashCredit.Location = new System.Drawing.Point(891, 36);
            cmbCashCredit.Name = "cmbCashCredit";
            cmbCashCredit.Size = new System.Drawing.Size(118, 23);
            cmbCashCredit.TabIndex = 27;
            // 
            // txtDeliveryAt
            // 
            txtDeliveryAt.Location = new System.Drawing.Point(114, 132);
            txtDeliveryAt.MaxLength = 500;
            txtDeliveryAt.Multiline = true;
            txtDeliveryAt.Name = "txtDeliveryAt";
            txtDeliveryAt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtDeliveryAt.Size = new System.Drawing.Size(375, 24);
            txtDeliveryAt.TabIndex = 21;
            txtDeliveryAt.TextChanged += new EventHandler(txtDeliveryAt_TextChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label8.ForeColor = System.Drawing.Color.Purple;
            label8.Location = new System.Drawing.Point(529, 64);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(47, 17);
            label8.TabIndex = 10;
            label8.Text = "&Agent:";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label21.ForeColor = System.Drawing.Color.Purple;
            label21.Location = new System.Drawing.Point(789, 16);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(68, 17);
            label21.TabIndex = 19;
            label21.Text = "Sales A/c :";
            // 
            // txtRemarks
            // 
            txtRemarks.Location = new System.Drawing.Point(578, 132);
            txtRemarks.Multiline = true;
            txtRemarks.Name = "txtRemarks";
            txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtRemarks.Size = new System.Drawing.Size(425, 24);
            txtRemarks.TabIndex = 42;
            txtRemarks.KeyDown += new KeyEventHandler(txtRemarks_KeyDown);
            // 
            // dtpChallanDate
            // 
            dtpChallanDate.CustomFormat = "dd/MM/yyyy";
            dtpChallanDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpChallanDate.Location = new System.Drawing.Point(192, 85);
            dtpChallanDate.Name = "dtpChallanDate";
            dtpChallanDate.Size = new System.Drawing.Size(89, 24);
            dtpChallanDate.TabIndex = 13;
            // 
            // dtpLrDate
            // 
            dtpLrDate.CustomFormat = "dd/MM/yyyy";
            dtpLrDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpLrDate.Location = new System.Drawing.Point(401, 85);
            dtpLrDate.Name = "dtpLrDate";
            dtpLrDate.Size = new System.Drawing.Size(89, 24);
            dtpLrDate.TabIndex = 15;
            // 
            // dtpDate
            // 
            dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDate.Location = new System.Drawing.Point(328, 36);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new System.Drawing.Size(162, 24);
            dtpDate.TabIndex = 8;
            dtpDate.ValueChanged += new EventHandler(dtpDate_ValueChanged);
            // 
            // txtChallanNo
            // 
            txtChallanNo.Location = new System.Drawing.Point(114, 85);
            txtChallanNo.Name = "txtChallanNo";
            txtChallanNo.Size = new System.Drawing.Size(76, 24);
            txtChallanNo.TabIndex = 12;
            txtChallanNo.Enter += new EventHandler(txtChallanNo_Enter);
            // 
            // txtLrNo
            // 
            txtLrNo.Location = new System.Drawing.Point(328, 85);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new System.Drawing.Size(72, 24);
            txtLrNo.TabIndex = 14;
            txtLrNo.Enter += new EventHandler(txtLrNo_Enter);
            // 
            // txtInvNo
            // 
            txtInvNo.Location = new System.Drawing.Point(144, 36);
            txtInvNo.MaxLength = 5;
            txtInvNo.Name = "txtInvNo";
            txtInvNo.Size = new System.Drawing.Size(43, 24);
            txtInvNo.TabIndex = 4;
            txtInvNo.TextChanged += new EventHandler(txtInvNo_TextChanged);
            txtInvNo.KeyPress += new KeyPressEventHandler(txtInvNo_KeyPress);
            // 
            // txtInvoiceNo
            // 
            txtInvoiceNo.Enabled = false;
            txtInvoiceNo.Location = new System.Drawing.Point(188, 36);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new System.Drawing.Size(61, 24);
            txtInvoiceNo.TabIndex = 5;
            // 
            // txtSuffix
            // 
            txtSuffix.Location = new System.Drawing.Point(251, 36);
            txtSuffix.Name = "txtSuffix";
            txtSuffix.Size = new System.Drawing.Size(30, 24);
            txtSuffix.TabIndex = 6;
            txtSuffix.Visible = false;
            // 
            // txtPrefix
            // 
            txtPrefix.Enabled = false;
            txtPrefix.Location = new System.Drawing.Point(114, 36);
            txtPrefix.Name = "txtPrefix";
            txtPrefix.Size = new System.Drawing.Size(28, 24);
            txtPrefix.TabIndex = 3;
            txtPrefix.Text = "I";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label11.ForeColor = System.Drawing.Color.Purple;
            label11.Location = new System.Drawing.Point(39, 113);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(73, 17);
            label11.TabIndex = 10;
            label11.Text = "Transport :";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label10.ForeColor = System.Drawing.Color.Purple;
            label10.Location = new System.Drawing.Point(35, 134);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(76, 17);
            label10.TabIndex = 26;
            label10.Text = "Delivery At:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label9.ForeColor = System.Drawing.Color.Purple;
            label9.Location = new System.Drawing.Point(513, 134);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(63, 17);
            label9.TabIndex = 29;
            label9.Text = "Remarks:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label5.ForeColor = System.Drawing.Color.Purple;
            label5.Location = new System.Drawing.Point(284, 39);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(40, 17);
            label5.TabIndex = 7;
            label5.Text = "Date:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.Purple;
            label4.Location = new System.Drawing.Point(33, 39);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(78, 17);
            label4.TabIndex = 3;
            label4.Text = "Invoice No :";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.Purple;
            label3.Location = new System.Drawing.Point(36, 88);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(75, 17);
            label3.TabIndex = 7;
            label3.Text = "Challan No:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.Purple;
            label2.Location = new System.Drawing.Point(284, 89);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(46, 17);
            label2.TabIndex = 17;
            label2.Text = "&LR No:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.Purple;
            label1.Location = new System.Drawing.Point(5, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(106, 17);
            label1.TabIndex = 0;
            label1.Text = "Customer Name:";
            // 
            // pnlFooter
            // 
            pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(chkHideAddress);
            pnlFooter.Controls.Add(radioButton2);
            pnlFooter.Controls.Add(radioButton1);
            pnlFooter.Controls.Add(chkPrintPreview);
            pnlFooter.Controls.Add(btnSave);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Location = new System.Drawing.Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new System.Drawing.Size(1010, 43);
            pnlFooter.TabIndex = 1;
            // 
            // chkHideAddress
            // 
            chkHideAddress.AutoSize = true;
            chkHideAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkHideAddress.Location = new System.Drawing.Point(182, 4);
            chkHideAddress.Name = "chkHideAddress";
            chkHideAddress.Size = new System.Drawing.Size(194, 19);
            chkHideAddress.TabIndex = 172;
            chkHideAddress.Text = "Hide Address Of Customer";
            chkHideAddress.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(104, 15);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(81, 21);
            radioButton2.TabIndex = 171;
            radioButton2.Text = "Address2";
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new System.Drawing.Point(104, -2);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(81, 21);
            radioButton1.TabIndex = 170;
            radioButton1.TabStop = true;
            radioButton1.Text = "Address1";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(gbWork);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Location = new System.Drawing.Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new System.Drawing.Size(1036, 669);
            gbMain.TabIndex = 3;
            gbMain.TabStop = false;
            // 
            // amisysItemListGrid1
            // 
            amisysItemListGrid1.Location = new System.Drawing.Point(119, 29);
            amisysItemListGrid1.Name = "amisysItemListGrid1";
            amisysItemListGrid1.SelGroup = "";
            amisysItemListGrid1.SelGroupId = 0;
            amisysItemListGrid1.SelId = 0;
            amisysItemListGrid1.SelStrIds = "";
            amisysItemListGrid1.SelStrNames = "";
            amisysItemListGrid1.SelText = "";
            amisysItemListGrid1.Size = new System.Drawing.Size(165, 22);
            amisysItemListGrid1.TabIndex = 140;
            amisysItemListGrid1.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(alstItem_SelIndexChanged);
            amisysItemListGrid1.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(alstItem_ShowList);
            // 
            // frmSalesReturnZENVATECNew1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnZENVATECNew1";
            this.Text = "frmSalesInvoiceNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesReturnZENVATECNew1_Load);
            this.Activated += new System.EventHandler(this.frmSalesReturnZENVATECNew1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesReturnZENVATECNew1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesReturnZENVATECNew1_KeyPress);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            gbWork.ResumeLayout(false);
            gbWork.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridView2).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            gbMain.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
