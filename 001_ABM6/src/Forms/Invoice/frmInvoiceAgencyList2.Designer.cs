using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList2 : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoiceAgencyList2));
            btnCancel = new Button();
            gbWork = new GroupBox();
            groupBox1 = new GroupBox();
            label23 = new Label();
            label15 = new Label();
            label22 = new Label();
            amPeriod = new AmisysPeriodL.AmisysPeriodL();
            alstSupplierParty = new ObbeNixGrid();
            lblAgent = new Label();
            alstCustomer = new ObbeNixGrid();
            alstAgent = new ObbeNix.ObbeNix();
            txtCustRefNo = new TextBox();
            txtAmountTo = new TextBox();
            txtTransport = new TextBox();
            txtAmountFrom = new TextBox();
            alstSupplier1 = new ObbeNixGrid();
            label11 = new Label();
            cmbDate = new ComboBox();
            alstCustParty = new ObbeNixGrid();
            label8 = new Label();
            label9 = new Label();
            CmbPaidType = new ComboBox();
            label4 = new Label();
            txtLrNo = new TextBox();
            label21 = new Label();
            label14 = new Label();
            txtBaleNoTran = new TextBox();
            btnFilter = new Button();
            label3 = new Label();
            txtInvoiceNo = new TextBox();
            txtCity = new TextBox();
            label12 = new Label();
            label13 = new Label();
            dtpDueDate = new DateTimePicker();
            label16 = new Label();
            label19 = new Label();
            label17 = new Label();
            txtPaymentDays = new TextBox();
            label18 = new Label();
            gbWork1 = new GroupBox();
            chkshowLastyer = new CheckBox();
            dataGridView1 = new DataGridView();
            imgSerch = new PictureBox();
            chkSelectAll = new CheckBox();
            txtSerch = new TextBox();
            CmbUser = new ComboBox();
            label1 = new Label();
            btnEdit = new Button();
            btnSMSSeviceNew = new Button();
            button1 = new Button();
            btnUpdateComm = new Button();
            rbtnWithoutAdd = new RadioButton();
            rbtnWithAdd = new RadioButton();
            cmbPrintList = new ComboBox();
            btnInvoiceagencyList = new Button();
            btnPrint = new Button();
            btnView = new Button();
            btnDelete = new Button();
            btnSuppDueList = new Button();
            btnDueList = new Button();
            btnInvoiceList = new Button();
            pnlFooter = new Panel();
            lblHeader = new Label();
            pnlHeader = new Panel();
            label2 = new Label();
            label5 = new Label();
            label10 = new Label();
            cmbStation = new ComboBox();
            lblcustomer = new Label();
            lblPartyCust = new Label();
            lblSupParty = new Label();
            lblSupplier = new Label();
            label6 = new Label();
            txtFilter = new TextBox();
            gbMain = new GroupBox();
            cmbFilter = new ComboBox();
            cmbItemGrp = new ComboBox();
            label7 = new Label();
            gbWork.SuspendLayout();
            groupBox1.SuspendLayout();
            gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgSerch).BeginInit();
            pnlFooter.SuspendLayout();
            pnlHeader.SuspendLayout();
            gbMain.SuspendLayout();
            SuspendLayout();

            // btnCancel
            btnCancel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnCancel.ForeColor = Color.Purple;
            btnCancel.Location = new Point(912, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(65, 23);
            btnCancel.TabIndex = 19;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;

            // gbWork
            gbWork.Controls.Add(groupBox1);
            gbWork.Controls.Add(gbWork1);
            gbWork.Controls.Add(label1);
            gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            gbWork.Location = new Point(6, 34);
            gbWork.Name = "gbWork";
            gbWork.Size = new Size(1010, 564);
            gbWork.TabIndex = 12;
            gbWork.TabStop = false;
            gbWork.Enter += gbWork_Enter;

            // groupBox1
            groupBox1.Controls.Add(label23);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(label22);
            groupBox1.Controls.Add(amPeriod);
            groupBox1.Controls.Add(alstSupplierParty);
            groupBox1.Controls.Add(lblAgent);
            groupBox1.Controls.Add(alstCustomer);
            groupBox1.Controls.Add(alstAgent);
            groupBox1.Controls.Add(txtCustRefNo);
            groupBox1.Controls.Add(txtAmountTo);
            groupBox1.Controls.Add(txtTransport);
            groupBox1.Controls.Add(txtAmountFrom);
            groupBox1.Controls.Add(alstSupplier1);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(cmbDate);
            groupBox1.Controls.Add(alstCustParty);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(CmbPaidType);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtLrNo);
            groupBox1.Controls.Add(label21);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(txtBaleNoTran);
            groupBox1.Controls.Add(btnFilter);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtInvoiceNo);
            groupBox1.Controls.Add(txtCity);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(dtpDueDate);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(label19);
            groupBox1.Controls.Add(label17);
            groupBox1.Controls.Add(txtPaymentDays);
            groupBox1.Controls.Add(label18);
            groupBox1.Location = new Point(5, 10);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1002, 88);
            groupBox1.TabIndex = 183;
            groupBox1.TabStop = false;

            // label23
            label23.AutoSize = true;
            label23.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label23.ForeColor = Color.Black;
            label23.Location = new Point(516, 42);
            label23.Name = "label23";
            label23.Size = new Size(15, 17);
            label23.TabIndex = 16;
            label23.Text = "P";

            // label15
            label15.AutoSize = true;
            label15.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label15.ForeColor = Color.Black;
            label15.Location = new Point(6, 13);
            label15.Name = "label15";
            label15.Size = new Size(15, 17);
            label15.TabIndex = 0;
            label15.Text = "&0";

            // label22
            label22.AutoSize = true;
            label22.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label22.ForeColor = Color.Black;
            label22.Location = new Point(516, 16);
            label22.Name = "label22";
            label22.Size = new Size(15, 17);
            label22.TabIndex = 4;
            label22.Text = "P";

            // amPeriod
            amPeriod.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            amPeriod.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            amPeriod.Location = new Point(18, 10);
            amPeriod.Month = "1";
            amPeriod.Name = "amPeriod";
            amPeriod.Period = "MONTHWISE";
            amPeriod.Size = new Size(328, 26);
            amPeriod.TabIndex = 1;
            amPeriod.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            amPeriod.Load += amPeriod_Load;

            // alstSupplierParty
            alstSupplierParty.Location = new Point(400, 38);
            alstSupplierParty.Name = "alstSupplierParty";
            alstSupplierParty.SelId = 0;
            alstSupplierParty.SelText = "";
            alstSupplierParty.Size = new Size(115, 22);
            alstSupplierParty.TabIndex = 14;
            alstSupplierParty.SelIndexChanged += alstSupplierParty_SelIndexChanged;
            alstSupplierParty.ShowList += alstSupplierParty_ShowList;

            // lblAgent
            lblAgent.AutoSize = true;
            lblAgent.Font = new Font("Calibri", 10F, FontStyle.Bold);
            lblAgent.ForeColor = Color.Black;
            lblAgent.Location = new Point(648, 16);
            lblAgent.Name = "lblAgent";
            lblAgent.Size = new Size(53, 17);
            lblAgent.TabIndex = 6;
            lblAgent.Text = "&2 Agent";

            // alstCustomer
            alstCustomer.Location = new Point(532, 14);
            alstCustomer.Name = "alstCustomer";
            alstCustomer.SelId = 0;
            alstCustomer.SelText = "";
            alstCustomer.Size = new Size(115, 22);
            alstCustomer.TabIndex = 5;
            alstCustomer.SelIndexChanged += alstCustomer_SelIndexChanged;
            alstCustomer.ShowList += alstCustomer_ShowList;

            // alstAgent
            alstAgent.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            alstAgent.Location = new Point(703, 10);
            alstAgent.Name = "alstAgent";
            alstAgent.SelId = 0;
            alstAgent.SelText = "";
            alstAgent.SelText2 = "";
            alstAgent.ShowDefault = false;
            alstAgent.Size = new Size(115, 26);
            alstAgent.TabIndex = 7;
            alstAgent.SelIndexChanged += alstAgent_SelIndexChanged;
            alstAgent.ShowList += alstAgent_ShowList;

            // txtCustRefNo
            txtCustRefNo.Location = new Point(250, 64);
            txtCustRefNo.Name = "txtCustRefNo";
            txtCustRefNo.Size = new Size(96, 21);
            txtCustRefNo.TabIndex = 26;

            // txtAmountTo
            txtAmountTo.Location = new Point(856, 61);
            txtAmountTo.Name = "txtAmountTo";
            txtAmountTo.Size = new Size(62, 21);
            txtAmountTo.TabIndex = 34;
            txtAmountTo.TextAlign = HorizontalAlignment.Right;
            txtAmountTo.KeyPress += txtAmountTo_KeyPress;

            // txtTransport
            txtTransport.Location = new Point(532, 64);
            txtTransport.Name = "txtTransport";
            txtTransport.Size = new Size(115, 21);
            txtTransport.TabIndex = 30;
            txtTransport.TextChanged += txtTransport_TextChanged;
            txtTransport.KeyDown += txtTransport_KeyDown;

            // txtAmountFrom
            txtAmountFrom.Location = new Point(703, 63);
            txtAmountFrom.Name = "txtAmountFrom";
            txtAmountFrom.Size = new Size(115, 21);
            txtAmountFrom.TabIndex = 32;
            txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            txtAmountFrom.KeyPress += txtAmountFrom_KeyPress;

            // alstSupplier1
            alstSupplier1.Location = new Point(532, 38);
            alstSupplier1.Name = "alstSupplier1";
            alstSupplier1.SelId = 0;
            alstSupplier1.SelText = "";
            alstSupplier1.Size = new Size(115, 22);
            alstSupplier1.TabIndex = 17;
            alstSupplier1.SelIndexChanged += alstSupplier1_SelIndexChanged;
            alstSupplier1.ShowList += alstSupplier1_ShowList;

            // label11
            label11.AutoSize = true;
            label11.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label11.ForeColor = Color.Purple;
            label11.Location = new Point(465, 67);
            label11.Name = "label11";
            label11.Size = new Size(66, 17);
            label11.TabIndex = 29;
            label11.Text = "&Transport";

            // cmbDate
            cmbDate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDate.FormattingEnabled = true;
            cmbDate.Location = new Point(72, 39);
            cmbDate.Name = "cmbDate";
            cmbDate.Size = new Size(100, 23);
            cmbDate.TabIndex = 11;
            cmbDate.SelectedIndexChanged += cmbDate_SelectedIndexChanged;

            // alstCustParty
            alstCustParty.Location = new Point(400, 14);
            alstCustParty.Name = "alstCustParty";
            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            alstCustParty.Size = new Size(115, 22);
            alstCustParty.TabIndex = 3;
            alstCustParty.SelIndexChanged += alstCustParty_SelIndexChanged;
            alstCustParty.ShowList += alstCustParty_ShowList;

            // label8
            label8.AutoSize = true;
            label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label8.ForeColor = Color.IndianRed;
            label8.Location = new Point(648, 66);
            label8.Name = "label8";
            label8.Size = new Size(45, 17);
            label8.TabIndex = 31;
            label8.Text = "&From :";

            // label9
            label9.AutoSize = true;
            label9.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label9.ForeColor = Color.IndianRed;
            label9.Location = new Point(819, 64);
            label9.Name = "label9";
            label9.Size = new Size(29, 17);
            label9.TabIndex = 33;
            label9.Text = "To :";

            // CmbPaidType
            CmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbPaidType.FormattingEnabled = true;
            CmbPaidType.Location = new Point(703, 37);
            CmbPaidType.Name = "CmbPaidType";
            CmbPaidType.Size = new Size(115, 23);
            CmbPaidType.TabIndex = 19;
            CmbPaidType.SelectedIndexChanged += CmbPaidType_SelectedIndexChanged;

            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label4.ForeColor = Color.IndianRed;
            label4.Location = new Point(347, 68);
            label4.Name = "label4";
            label4.Size = new Size(46, 17);
            label4.TabIndex = 27;
            label4.Text = "&LR No:";

            // txtLrNo
            txtLrNo.Location = new Point(400, 65);
            txtLrNo.Name = "txtLrNo";
            txtLrNo.Size = new Size(53, 21);
            txtLrNo.TabIndex = 28;

            // label21
            label21.AutoSize = true;
            label21.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label21.ForeColor = Color.Purple;
            label21.Location = new Point(819, 19);
            label21.Name = "label21";
            label21.Size = new Size(33, 17);
            label21.TabIndex = 8;
            label21.Text = "Bale";

            // label14
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label14.ForeColor = Color.Black;
            label14.Location = new Point(178, 42);
            label14.Name = "label14";
            label14.Size = new Size(50, 15);
            label14.TabIndex = 12;
            label14.Text = "&4 City :";

            // txtBaleNoTran
            txtBaleNoTran.Location = new Point(852, 16);
            txtBaleNoTran.Name = "txtBaleNoTran";
            txtBaleNoTran.Size = new Size(141, 21);
            txtBaleNoTran.TabIndex = 9;

            // btnFilter
            btnFilter.FlatStyle = FlatStyle.Flat;
            btnFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnFilter.ForeColor = Color.Purple;
            btnFilter.Location = new Point(924, 62);
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new Size(64, 23);
            btnFilter.TabIndex = 35;
            btnFilter.Text = "&Filter";
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += btnFilter_Click;

            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label3.ForeColor = Color.IndianRed;
            label3.Location = new Point(6, 66);
            label3.Name = "label3";
            label3.Size = new Size(64, 17);
            label3.TabIndex = 23;
            label3.Text = "Entry No:";

            // txtInvoiceNo
            txtInvoiceNo.Location = new Point(72, 64);
            txtInvoiceNo.Name = "txtInvoiceNo";
            txtInvoiceNo.Size = new Size(100, 21);
            txtInvoiceNo.TabIndex = 24;

            // txtCity
            txtCity.Location = new Point(232, 39);
            txtCity.Name = "txtCity";
            txtCity.Size = new Size(114, 21);
            txtCity.TabIndex = 13;
            txtCity.TextChanged += txtCity_TextChanged;
            txtCity.KeyDown += txtCity_KeyDown;

            // label12
            label12.AutoSize = true;
            label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label12.ForeColor = Color.IndianRed;
            label12.Location = new Point(178, 68);
            label12.Name = "label12";
            label12.Size = new Size(75, 17);
            label12.TabIndex = 25;
            label12.Text = "&Invoice No:";

            // label13
            label13.AutoSize = true;
            label13.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label13.ForeColor = Color.Black;
            label13.Location = new Point(6, 42);
            label13.Name = "label13";
            label13.Size = new Size(53, 17);
            label13.TabIndex = 10;
            label13.Text = "&3 Date :";

            // dtpDueDate
            dtpDueDate.CustomFormat = "dd/MM/yy";
            dtpDueDate.Format = DateTimePickerFormat.Custom;
            dtpDueDate.Location = new Point(923, 38);
            dtpDueDate.Name = "dtpDueDate";
            dtpDueDate.Size = new Size(70, 21);
            dtpDueDate.TabIndex = 22;

            // label16
            label16.AutoSize = true;
            label16.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label16.ForeColor = Color.Black;
            label16.Location = new Point(648, 41);
            label16.Name = "label16";
            label16.Size = new Size(35, 17);
            label16.TabIndex = 18;
            label16.Text = "&6 Bill";

            // label19
            label19.AutoSize = true;
            label19.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label19.ForeColor = Color.Purple;
            label19.Location = new Point(819, 41);
            label19.Name = "label19";
            label19.Size = new Size(37, 17);
            label19.TabIndex = 20;
            label19.Text = "Days";

            // label17
            label17.AutoSize = true;
            label17.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label17.ForeColor = Color.Black;
            label17.Location = new Point(347, 41);
            label17.Name = "label17";
            label17.Size = new Size(50, 17);
            label17.TabIndex = 15;
            label17.Text = "&5SupM";

            // txtPaymentDays
            txtPaymentDays.Location = new Point(856, 39);
            txtPaymentDays.Name = "txtPaymentDays";
            txtPaymentDays.Size = new Size(62, 21);
            txtPaymentDays.TabIndex = 21;
            txtPaymentDays.KeyPress += txtPaymentDays_KeyPress;

            // label18
            label18.AutoSize = true;
            label18.Font = new Font("Calibri", 10F, FontStyle.Bold);
            label18.ForeColor = Color.Black;
            label18.Location = new Point(347, 17);
            label18.Name = "label18";
            label18.Size = new Size(53, 17);
            label18.TabIndex = 2;
            label18.Text = "&1CustM";

            // gbWork1
            gbWork1.Controls.Add(chkshowLastyer);
            gbWork1.Controls.Add(dataGridView1);
            gbWork1.Controls.Add(imgSerch);
            gbWork1.Controls.Add(chkSelectAll);
            gbWork1.Controls.Add(txtSerch);
            gbWork1.Controls.Add(CmbUser);
            gbWork1.Location = new Point(5, 100);
            gbWork1.Name = "gbWork1";
            gbWork1.Size = new Size(1008, 493);
            gbWork1.TabIndex = 185;
            gbWork1.TabStop = false;

            // chkshowLastyer
            chkshowLastyer.AutoSize = true;
            chkshowLastyer.Font = new Font("Calibri", 10F, FontStyle.Bold);
            chkshowLastyer.Location = new Point(109, 14);
            chkshowLastyer.Name = "chkshowLastyer";
            chkshowLastyer.Size = new Size(121, 21);
            chkshowLastyer.TabIndex = 5;
            chkshowLastyer.Text = "LastYear Record";
            chkshowLastyer.UseVisualStyleBackColor = true;
            chkshowLastyer.CheckedChanged += chkshowLastyer_CheckedChanged;

            // dataGridView1
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 192);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(6, 39);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.Size = new Size(997, 449);
            dataGridView1.TabIndex = 9;
            dataGridView1.DoubleClick += dataGridView1_DoubleClick;
            dataGridView1.CellEnter += dataGridView1_CellEnter;

            // imgSerch
            imgSerch.BackColor = Color.Transparent;
            imgSerch.BackgroundImage = (Image)resources.GetObject("imgSerch.BackgroundImage");
            imgSerch.BackgroundImageLayout = ImageLayout.Stretch;
            imgSerch.Location = new Point(892, 15);
            imgSerch.Name = "imgSerch";
            imgSerch.Size = new Size(27, 18);
            imgSerch.TabIndex = 30;
            imgSerch.TabStop = false;

            // chkSelectAll
            chkSelectAll.AutoSize = true;
            chkSelectAll.Font = new Font("Calibri", 10F, FontStyle.Bold);
            chkSelectAll.Location = new Point(6, 14);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new Size(79, 21);
            chkSelectAll.TabIndex = 28;
            chkSelectAll.Text = "Select &All";
            chkSelectAll.UseVisualStyleBackColor = true;
            chkSelectAll.Click += chkSelectAll_Click;

            // txtSerch
            txtSerch.Location = new Point(748, 11);
            txtSerch.Name = "txtSerch";
            txtSerch.Size = new Size(250, 21);
            txtSerch.TabIndex = 29;
            txtSerch.TextChanged += txtSerch_TextChanged;
            txtSerch.Leave += txtSerch_Leave;

            // CmbUser
            CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbUser.FormattingEnabled = true;
            CmbUser.Location = new Point(361, 14);
            CmbUser.Name = "CmbUser";
            CmbUser.Size = new Size(101, 23);
            CmbUser.TabIndex = 24;
            CmbUser.SelectedIndexChanged += CmbUser_SelectedIndexChanged;

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(0, 15);
            label1.TabIndex = 2;
            label1.Visible = false;

            // btnEdit
            btnEdit.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnEdit.ForeColor = Color.Purple;
            btnEdit.Location = new Point(807, 4);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(44, 23);
            btnEdit.TabIndex = 17;
            btnEdit.Text = "&Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;

            // btnSMSSeviceNew
            btnSMSSeviceNew.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSMSSeviceNew.ForeColor = Color.Purple;
            btnSMSSeviceNew.Location = new Point(638, 4);
            btnSMSSeviceNew.Name = "btnSMSSeviceNew";
            btnSMSSeviceNew.Size = new Size(45, 24);
            btnSMSSeviceNew.TabIndex = 12;
            btnSMSSeviceNew.Text = "&SMS";
            btnSMSSeviceNew.UseVisualStyleBackColor = true;
            btnSMSSeviceNew.Click += btnSMSSeviceNew_Click;

            // button1
            button1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            button1.ForeColor = Color.Purple;
            button1.Location = new Point(391, 4);
            button1.Name = "button1";
            button1.Size = new Size(45, 24);
            button1.TabIndex = 166;
            button1.Text = "&Print";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;

            // btnUpdateComm
            btnUpdateComm.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnUpdateComm.ForeColor = Color.Purple;
            btnUpdateComm.Location = new Point(690, 3);
            btnUpdateComm.Name = "btnUpdateComm";
            btnUpdateComm.Size = new Size(70, 24);
            btnUpdateComm.TabIndex = 31;
            btnUpdateComm.Text = "&U.Comm";
            btnUpdateComm.UseVisualStyleBackColor = true;
            btnUpdateComm.Visible = false;
            btnUpdateComm.Click += btnUpdateComm_Click;

            // rbtnWithoutAdd
            rbtnWithoutAdd.AutoSize = true;
            rbtnWithoutAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            rbtnWithoutAdd.ForeColor = Color.Purple;
            rbtnWithoutAdd.Location = new Point(109, 0);
            rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            rbtnWithoutAdd.Size = new Size(128, 21);
            rbtnWithoutAdd.TabIndex = 12;
            rbtnWithoutAdd.Text = "&WithOut Address";
            rbtnWithoutAdd.UseVisualStyleBackColor = true;

            // rbtnWithAdd
            rbtnWithAdd.AutoSize = true;
            rbtnWithAdd.Checked = true;
            rbtnWithAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            rbtnWithAdd.ForeColor = Color.Purple;
            rbtnWithAdd.Location = new Point(3, 2);
            rbtnWithAdd.Name = "rbtnWithAdd";
            rbtnWithAdd.Size = new Size(106, 21);
            rbtnWithAdd.TabIndex = 11;
            rbtnWithAdd.TabStop = true;
            rbtnWithAdd.Text = "With &Address";
            rbtnWithAdd.UseVisualStyleBackColor = true;

            // cmbPrintList
            cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintList.FormattingEnabled = true;
            cmbPrintList.Location = new Point(243, 3);
            cmbPrintList.Name = "cmbPrintList";
            cmbPrintList.Size = new Size(144, 21);
            cmbPrintList.TabIndex = 13;
            cmbPrintList.SelectedIndexChanged += cmbPrintList_SelectedIndexChanged;

            // btnInvoiceagencyList
            btnInvoiceagencyList.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnInvoiceagencyList.ForeColor = Color.Purple;
            btnInvoiceagencyList.Location = new Point(653, 22);
            btnInvoiceagencyList.Name = "btnInvoiceagencyList";
            btnInvoiceagencyList.Size = new Size(50, 23);
            btnInvoiceagencyList.TabIndex = 14;
            btnInvoiceagencyList.Text = "&PrintList";
            btnInvoiceagencyList.UseVisualStyleBackColor = true;
            btnInvoiceagencyList.Visible = false;
            btnInvoiceagencyList.Click += btnInvoiceagencyList_Click;

            // btnPrint
            btnPrint.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnPrint.ForeColor = Color.Purple;
            btnPrint.Location = new Point(23, 29);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(50, 23);
            btnPrint.TabIndex = 15;
            btnPrint.Text = "&Print";
            btnPrint.UseVisualStyleBackColor = true;
            btnPrint.Visible = false;
            btnPrint.Click += btnPrint_Click;

            // btnView
            btnView.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnView.ForeColor = Color.Purple;
            btnView.Location = new Point(759, 4);
            btnView.Name = "btnView";
            btnView.Size = new Size(49, 23);
            btnView.TabIndex = 16;
            btnView.Text = "&View";
            btnView.UseVisualStyleBackColor = true;
            btnView.Click += btnView_Click;

            // btnDelete
            btnDelete.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnDelete.ForeColor = Color.Purple;
            btnDelete.Location = new Point(850, 4);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(63, 23);
            btnDelete.TabIndex = 18;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;

            // btnSuppDueList
            btnSuppDueList.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSuppDueList.ForeColor = Color.Purple;
            btnSuppDueList.Location = new Point(494, 61);
            btnSuppDueList.Name = "btnSuppDueList";
            btnSuppDueList.Size = new Size(104, 26);
            btnSuppDueList.TabIndex = 48;
            btnSuppDueList.Text = "&SuppDueList";
            btnSuppDueList.UseVisualStyleBackColor = true;
            btnSuppDueList.Visible = false;
            btnSuppDueList.Click += btnSuppDueList_Click;

            // btnDueList
            btnDueList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnDueList.ForeColor = Color.Purple;
            btnDueList.Location = new Point(583, 54);
            btnDueList.Name = "btnDueList";
            btnDueList.Size = new Size(86, 26);
            btnDueList.TabIndex = 47;
            btnDueList.Text = "&DueList";
            btnDueList.UseVisualStyleBackColor = true;
            btnDueList.Visible = false;
            btnDueList.Click += btnDueList_Click;

            // btnInvoiceList
            btnInvoiceList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnInvoiceList.ForeColor = Color.Purple;
            btnInvoiceList.Location = new Point(816, 54);
            btnInvoiceList.Name = "btnInvoiceList";
            btnInvoiceList.Size = new Size(105, 26);
            btnInvoiceList.TabIndex = 45;
            btnInvoiceList.Text = "&InvoiceList";
            btnInvoiceList.UseVisualStyleBackColor = true;
            btnInvoiceList.Visible = false;
            btnInvoiceList.Click += btnInvoiceList_Click;

            // pnlFooter
            pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            pnlFooter.Controls.Add(btnPrint);
            pnlFooter.Controls.Add(btnSMSSeviceNew);
            pnlFooter.Controls.Add(btnSuppDueList);
            pnlFooter.Controls.Add(button1);
            pnlFooter.Controls.Add(btnDueList);
            pnlFooter.Controls.Add(btnUpdateComm);
            pnlFooter.Controls.Add(btnInvoiceList);
            pnlFooter.Controls.Add(rbtnWithoutAdd);
            pnlFooter.Controls.Add(rbtnWithAdd);
            pnlFooter.Controls.Add(btnDelete);
            pnlFooter.Controls.Add(cmbPrintList);
            pnlFooter.Controls.Add(btnEdit);
            pnlFooter.Controls.Add(btnInvoiceagencyList);
            pnlFooter.Controls.Add(btnView);
            pnlFooter.Controls.Add(btnCancel);
            pnlFooter.Location = new Point(6, 624);
            pnlFooter.Name = "pnlFooter";
            pnlFooter.Size = new Size(1030, 43);
            pnlFooter.TabIndex = 15;

            // lblHeader
            lblHeader.BackColor = Color.Turquoise;
            lblHeader.BorderStyle = BorderStyle.Fixed3D;
            lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            lblHeader.ForeColor = SystemColors.ControlLightLight;
            lblHeader.Location = new Point(378, 3);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(433, 43);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "INVOICE  LIST";
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;

            // pnlHeader
            pnlHeader.BorderStyle = BorderStyle.Fixed3D;
            pnlHeader.Controls.Add(lblHeader);
            pnlHeader.Controls.Add(label2);
            pnlHeader.Controls.Add(label5);
            pnlHeader.Controls.Add(label10);
            pnlHeader.Controls.Add(cmbStation);
            pnlHeader.Controls.Add(lblcustomer);
            pnlHeader.Controls.Add(lblPartyCust);
            pnlHeader.Controls.Add(lblSupParty);
            pnlHeader.Controls.Add(lblSupplier);
            pnlHeader.Location = new Point(6, 12);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1010, 25);
            pnlHeader.TabIndex = 14;

            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = Color.Black;
            label2.Location = new Point(178, 20);
            label2.Name = "label2";
            label2.Size = new Size(91, 15);
            label2.TabIndex = 2;
            label2.Text = "Account Type";
            label2.Visible = false;

            // label5
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label5.ForeColor = Color.Black;
            label5.Location = new Point(219, 2);
            label5.Name = "label5";
            label5.Size = new Size(99, 15);
            label5.TabIndex = 14;
            label5.Text = " Supplier Type";
            label5.Visible = false;

            // label10
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label10.ForeColor = Color.Black;
            label10.Location = new Point(813, 20);
            label10.Name = "label10";
            label10.Size = new Size(72, 15);
            label10.TabIndex = 6;
            label10.Text = "2 Station :";
            label10.Visible = false;

            // cmbStation
            cmbStation.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStation.FormattingEnabled = true;
            cmbStation.Location = new Point(921, 14);
            cmbStation.Name = "cmbStation";
            cmbStation.Size = new Size(88, 21);
            cmbStation.TabIndex = 7;
            cmbStation.Visible = false;
            cmbStation.SelectedIndexChanged += cmbStation_SelectedIndexChanged;

            // lblcustomer
            lblcustomer.AutoSize = true;
            lblcustomer.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblcustomer.ForeColor = Color.Black;
            lblcustomer.Location = new Point(66, 3);
            lblcustomer.Name = "lblcustomer";
            lblcustomer.Size = new Size(80, 15);
            lblcustomer.TabIndex = 4;
            lblcustomer.Text = " Customer :";
            lblcustomer.Visible = false;

            // lblPartyCust
            lblPartyCust.AutoSize = true;
            lblPartyCust.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblPartyCust.ForeColor = Color.Black;
            lblPartyCust.Location = new Point(67, 4);
            lblPartyCust.Name = "lblPartyCust";
            lblPartyCust.Size = new Size(79, 15);
            lblPartyCust.TabIndex = 30;
            lblPartyCust.Text = "Cust Party :";
            lblPartyCust.Visible = false;

            // lblSupParty
            lblSupParty.AutoSize = true;
            lblSupParty.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblSupParty.ForeColor = Color.Black;
            lblSupParty.Location = new Point(65, 30);
            lblSupParty.Name = "lblSupParty";
            lblSupParty.Size = new Size(84, 15);
            lblSupParty.TabIndex = 36;
            lblSupParty.Text = "Supp Party :";
            lblSupParty.Visible = false;

            // lblSupplier
            lblSupplier.AutoSize = true;
            lblSupplier.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblSupplier.ForeColor = Color.Black;
            lblSupplier.Location = new Point(68, 30);
            lblSupplier.Name = "lblSupplier";
            lblSupplier.Size = new Size(73, 15);
            lblSupplier.TabIndex = 14;
            lblSupplier.Text = "& Supplier :";
            lblSupplier.Visible = false;

            // label6
            label6.AutoSize = true;
            label6.ForeColor = Color.IndianRed;
            label6.Location = new Point(15, 151);
            label6.Name = "label6";
            label6.Size = new Size(119, 13);
            label6.TabIndex = 27;
            label6.Text = "Type Searching words :";
            label6.Visible = false;

            // txtFilter
            txtFilter.Location = new Point(46, 193);
            txtFilter.Name = "txtFilter";
            txtFilter.Size = new Size(33, 20);
            txtFilter.TabIndex = 26;
            txtFilter.Visible = false;

            // gbMain
            gbMain.Controls.Add(pnlFooter);
            gbMain.Controls.Add(pnlHeader);
            gbMain.Controls.Add(gbWork);
            gbMain.Controls.Add(cmbFilter);
            gbMain.Controls.Add(cmbItemGrp);
            gbMain.Controls.Add(label7);
            gbMain.Controls.Add(label6);
            gbMain.Controls.Add(txtFilter);
            gbMain.Location = new Point(0, 0);
            gbMain.Name = "gbMain";
            gbMain.Size = new Size(1036, 669);
            gbMain.TabIndex = 4;
            gbMain.TabStop = false;
            gbMain.Text = "z";
            gbMain.Enter += gbMain_Enter;

            // cmbFilter
            cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilter.FormattingEnabled = true;
            cmbFilter.Location = new Point(6, 204);
            cmbFilter.Name = "cmbFilter";
            cmbFilter.Size = new Size(123, 21);
            cmbFilter.TabIndex = 25;
            cmbFilter.Visible = false;

            // cmbItemGrp
            cmbItemGrp.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbItemGrp.ForeColor = Color.Blue;
            cmbItemGrp.FormattingEnabled = true;
            cmbItemGrp.Location = new Point(0, 177);
            cmbItemGrp.Name = "cmbItemGrp";
            cmbItemGrp.Size = new Size(114, 21);
            cmbItemGrp.TabIndex = 3;
            cmbItemGrp.Visible = false;

            // label7
            label7.AutoSize = true;
            label7.ForeColor = Color.IndianRed;
            label7.Location = new Point(23, 177);
            label7.Name = "label7";
            label7.Size = new Size(59, 13);
            label7.TabIndex = 24;
            label7.Text = "Search By:";
            label7.Visible = false;

            // frmInvoiceAgencyList2
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(1019, 672);
            Controls.Add(gbMain);
            KeyPreview = true;
            Name = "frmInvoiceAgencyList2";
            Text = "frmInvoiceAgencyList2";
            WindowState = FormWindowState.Maximized;
            Load += frmInvoiceAgencyList2_Load;
            Activated += frmInvoiceAgencyList2_Activated;
            FormClosed += frmInvoiceAgencyList2_FormClosed;
            KeyPress += frmInvoiceAgencyList2_KeyPress;

            gbWork.ResumeLayout(false);
            gbWork.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gbWork1.ResumeLayout(false);
            gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSerch).EndInit();
            pnlFooter.ResumeLayout(false);
            pnlFooter.PerformLayout();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            gbMain.ResumeLayout(false);
            gbMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
