using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
     public partial class frmGPurchasediscountBELLEVIOList : Form
     {
          private Button button1;
          #region Component Designer generated code
          /// <summary>
          /// Clean up any resources being used.
          /// </summary>
          protected override void Dispose(bool disposing)
          {
               if (disposing && (components != null))
               {
                    components.Dispose();
               }
               base.Dispose(disposing);
          }

          /// <summary>
          /// Required method for Designer support - do not modify
          /// the contents of this method with the code editor.
          /// </summary>
          private void InitializeComponent()
          {
               System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
               this.button1 = new System.Windows.Forms.Button();
               this.gbMain = new System.Windows.Forms.GroupBox();
               this.pnlFooter = new System.Windows.Forms.Panel();
               this.label1 = new System.Windows.Forms.Label();
               this.btnUpdateLRNo = new System.Windows.Forms.Button();
               this.btnGenerateComm = new System.Windows.Forms.Button();
               this.chkWithAddress = new System.Windows.Forms.CheckBox();
               this.cmbComm = new System.Windows.Forms.ComboBox();
               this.btnDelete = new System.Windows.Forms.Button();
               this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
               this.btnEdit = new System.Windows.Forms.Button();
               this.btnCancel = new System.Windows.Forms.Button();
               this.BtnUpAComm = new System.Windows.Forms.Button();
               this.btnView = new System.Windows.Forms.Button();
               this.btnPrint = new System.Windows.Forms.Button();
               this.chkPrintPreview = new System.Windows.Forms.CheckBox();
               this.cmbPrintList = new System.Windows.Forms.ComboBox();
               this.pnlHeader = new System.Windows.Forms.Panel();
               this.lblHeader = new System.Windows.Forms.Label();
               this.label6 = new System.Windows.Forms.Label();
               this.label7 = new System.Windows.Forms.Label();
               this.gbWork = new System.Windows.Forms.GroupBox();
               this.groupBox1 = new System.Windows.Forms.GroupBox();
               this.label16 = new System.Windows.Forms.Label();
               this.label17 = new System.Windows.Forms.Label();
               this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
               this.label3 = new System.Windows.Forms.Label();
               this.alstAgent = new ObbeNix.ObbeNixGrid();
               this.txtINvNO = new System.Windows.Forms.TextBox();
               this.label5 = new System.Windows.Forms.Label();
               this.label4 = new System.Windows.Forms.Label();
               this.alstSupplier = new ObbeNix.ObbeNixGrid();
               this.txtPurNo = new System.Windows.Forms.TextBox();
               this.CmbUser = new System.Windows.Forms.ComboBox();
               this.txtAmountFrom = new System.Windows.Forms.TextBox();
               this.txtPaymentDays = new System.Windows.Forms.TextBox();
               this.label8 = new System.Windows.Forms.Label();
               this.label13 = new System.Windows.Forms.Label();
               this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
               this.cmbPaidType = new System.Windows.Forms.ComboBox();
               this.txtAmountTo = new System.Windows.Forms.TextBox();
               this.cmbCashCredit = new System.Windows.Forms.ComboBox();
               this.label9 = new System.Windows.Forms.Label();
               this.label14 = new System.Windows.Forms.Label();
               this.btnFilter = new System.Windows.Forms.Button();
               this.label12 = new System.Windows.Forms.Label();
               this.txtTransport = new System.Windows.Forms.TextBox();
               this.txtCity = new System.Windows.Forms.TextBox();
               this.label2 = new System.Windows.Forms.Label();
               this.cmbsales = new System.Windows.Forms.ComboBox();
               this.gbWork1 = new System.Windows.Forms.GroupBox();
               this.chkWithPymtDays = new System.Windows.Forms.CheckBox();
               this.chkshowLastyer = new System.Windows.Forms.CheckBox();
               this.chkSelectAll = new System.Windows.Forms.CheckBox();
               this.txtSerch = new System.Windows.Forms.TextBox();
               this.dataGridView1 = new System.Windows.Forms.DataGridView();
               this.btnTransport = new System.Windows.Forms.Button();
               this.btnjobworkReg = new System.Windows.Forms.Button();
               this.label52 = new System.Windows.Forms.Label();
               this.cmbRegisterd = new System.Windows.Forms.ComboBox();
               this.cmbLocalOutStation = new System.Windows.Forms.ComboBox();
               this.gbMain.SuspendLayout();
               this.pnlFooter.SuspendLayout();
               this.pnlHeader.SuspendLayout();
               this.gbWork.SuspendLayout();
               this.groupBox1.SuspendLayout();
               this.gbWork1.SuspendLayout();
               ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
               this.SuspendLayout();
               // 
               // button1
               // 
               this.button1.Location = new System.Drawing.Point(402, 176);
               this.button1.Name = "button1";
               this.button1.Size = new System.Drawing.Size(75, 23);
               this.button1.TabIndex = 0;
               this.button1.Text = "button1";
               this.button1.UseVisualStyleBackColor = true;
               // 
               // gbMain
               // 
               this.gbMain.Controls.Add(this.pnlFooter);
               this.gbMain.Controls.Add(this.pnlHeader);
               this.gbMain.Controls.Add(this.gbWork);
               this.gbMain.Location = new System.Drawing.Point(0, 0);
               this.gbMain.Name = "gbMain";
               this.gbMain.Size = new System.Drawing.Size(1036, 669);
               this.gbMain.TabIndex = 7;
               this.gbMain.TabStop = false;
               // 
               // pnlFooter
               // 
               this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
               this.pnlFooter.Controls.Add(this.label1);
               this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
               this.pnlFooter.Controls.Add(this.btnGenerateComm);
               this.pnlFooter.Controls.Add(this.chkWithAddress);
               this.pnlFooter.Controls.Add(this.cmbComm);
               this.pnlFooter.Controls.Add(this.btnDelete);
               this.pnlFooter.Controls.Add(this.txtAgnetCommPer);
               this.pnlFooter.Controls.Add(this.btnEdit);
               this.pnlFooter.Controls.Add(this.btnCancel);
               this.pnlFooter.Controls.Add(this.BtnUpAComm);
               this.pnlFooter.Controls.Add(this.btnView);
               this.pnlFooter.Controls.Add(this.btnPrint);
               this.pnlFooter.Controls.Add(this.chkPrintPreview);
               this.pnlFooter.Controls.Add(this.cmbPrintList);
               this.pnlFooter.Location = new System.Drawing.Point(6, 624);
               this.pnlFooter.Name = "pnlFooter";
               this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
               this.pnlFooter.TabIndex = 15;
               // 
               // label1
               // 
               this.label1.AutoSize = true;
               this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label1.ForeColor = System.Drawing.Color.Black;
               this.label1.Location = new System.Drawing.Point(426, 9);
               this.label1.Name = "label1";
               this.label1.Size = new System.Drawing.Size(45, 17);
               this.label1.TabIndex = 35;
               this.label1.Text = "Comm";
               this.label1.Visible = false;
               // 
               // btnUpdateLRNo
               // 
               this.btnUpdateLRNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
               this.btnUpdateLRNo.Location = new System.Drawing.Point(242, 66);
               this.btnUpdateLRNo.Name = "btnUpdateLRNo";
               this.btnUpdateLRNo.Size = new System.Drawing.Size(100, 27);
               this.btnUpdateLRNo.TabIndex = 24;
               this.btnUpdateLRNo.Text = "&L R No";
               this.btnUpdateLRNo.Visible = false;
               this.btnUpdateLRNo.UseVisualStyleBackColor = true;
               // 
               // btnGenerateComm
               // 
               this.btnGenerateComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnGenerateComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnGenerateComm.ForeColor = System.Drawing.Color.Purple;
               this.btnGenerateComm.Location = new System.Drawing.Point(650, 4);
               this.btnGenerateComm.Name = "btnGenerateComm";
               this.btnGenerateComm.Size = new System.Drawing.Size(60, 24);
               this.btnGenerateComm.TabIndex = 32;
               this.btnGenerateComm.Text = "&A.Comm";
               this.btnGenerateComm.Visible = false;
               this.btnGenerateComm.UseVisualStyleBackColor = true;
               this.btnGenerateComm.Click += new System.EventHandler(this.btnGenerateComm_Click);
               // 
               // chkWithAddress
               // 
               this.chkWithAddress.AutoSize = true;
               this.chkWithAddress.Checked = true;
               this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
               this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.chkWithAddress.Location = new System.Drawing.Point(1, 3);
               this.chkWithAddress.Name = "chkWithAddress";
               this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
               this.chkWithAddress.TabIndex = 168;
               this.chkWithAddress.Text = "With Address";
               this.chkWithAddress.UseVisualStyleBackColor = true;
               // 
               // cmbComm
               // 
               this.cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbComm.FormattingEnabled = true;
               this.cmbComm.Location = new System.Drawing.Point(480, 6);
               this.cmbComm.Name = "cmbComm";
               this.cmbComm.Size = new System.Drawing.Size(50, 21);
               this.cmbComm.TabIndex = 34;
               this.cmbComm.Visible = false;
               this.cmbComm.SelectedIndexChanged += new System.EventHandler(this.cmbComm_SelectedIndexChanged);
               // 
               // btnDelete
               // 
               this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnDelete.ForeColor = System.Drawing.Color.Purple;
               this.btnDelete.Location = new System.Drawing.Point(852, 3);
               this.btnDelete.Name = "btnDelete";
               this.btnDelete.Size = new System.Drawing.Size(64, 27);
               this.btnDelete.TabIndex = 10;
               this.btnDelete.Text = "&Delete";
               this.btnDelete.UseVisualStyleBackColor = true;
               this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
               // 
               // txtAgnetCommPer
               // 
               this.txtAgnetCommPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.txtAgnetCommPer.Location = new System.Drawing.Point(539, 7);
               this.txtAgnetCommPer.Name = "txtAgnetCommPer";
               this.txtAgnetCommPer.Size = new System.Drawing.Size(42, 20);
               this.txtAgnetCommPer.TabIndex = 30;
               this.txtAgnetCommPer.Visible = false;
               this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
               // 
               // btnEdit
               // 
               this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnEdit.ForeColor = System.Drawing.Color.Purple;
               this.btnEdit.Location = new System.Drawing.Point(791, 3);
               this.btnEdit.Name = "btnEdit";
               this.btnEdit.Size = new System.Drawing.Size(61, 27);
               this.btnEdit.TabIndex = 9;
               this.btnEdit.Text = "&Edit";
               this.btnEdit.UseVisualStyleBackColor = true;
               this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
               // 
               // btnCancel
               // 
               this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnCancel.ForeColor = System.Drawing.Color.Purple;
               this.btnCancel.Location = new System.Drawing.Point(915, 3);
               this.btnCancel.Name = "btnCancel";
               this.btnCancel.Size = new System.Drawing.Size(66, 27);
               this.btnCancel.TabIndex = 11;
               this.btnCancel.Text = "&Cancel";
               this.btnCancel.UseVisualStyleBackColor = true;
               this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
               // 
               // BtnUpAComm
               // 
               this.BtnUpAComm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.BtnUpAComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.BtnUpAComm.ForeColor = System.Drawing.Color.Purple;
               this.BtnUpAComm.Location = new System.Drawing.Point(583, 4);
               this.BtnUpAComm.Name = "BtnUpAComm";
               this.BtnUpAComm.Size = new System.Drawing.Size(68, 24);
               this.BtnUpAComm.TabIndex = 31;
               this.BtnUpAComm.Text = "&U.Comm";
               this.BtnUpAComm.Visible = false;
               this.BtnUpAComm.UseVisualStyleBackColor = true;
               this.BtnUpAComm.Click += new System.EventHandler(this.BtnUpAComm_Click);
               // 
               // btnView
               // 
               this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnView.ForeColor = System.Drawing.Color.Purple;
               this.btnView.Location = new System.Drawing.Point(729, 3);
               this.btnView.Name = "btnView";
               this.btnView.Size = new System.Drawing.Size(61, 27);
               this.btnView.TabIndex = 26;
               this.btnView.Text = "&View";
               this.btnView.UseVisualStyleBackColor = true;
               this.btnView.Click += new System.EventHandler(this.btnView_Click);
               // 
               // btnPrint
               // 
               this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
               this.btnPrint.ForeColor = System.Drawing.Color.Purple;
               this.btnPrint.Location = new System.Drawing.Point(350, 4);
               this.btnPrint.Name = "btnPrint";
               this.btnPrint.Size = new System.Drawing.Size(63, 24);
               this.btnPrint.TabIndex = 167;
               this.btnPrint.Text = "&Print";
               this.btnPrint.UseVisualStyleBackColor = true;
               this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
               // 
               // chkPrintPreview
               // 
               this.chkPrintPreview.AutoSize = true;
               this.chkPrintPreview.Checked = true;
               this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
               this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.chkPrintPreview.Location = new System.Drawing.Point(114, 3);
               this.chkPrintPreview.Name = "chkPrintPreview";
               this.chkPrintPreview.Size = new System.Drawing.Size(76, 19);
               this.chkPrintPreview.TabIndex = 25;
               this.chkPrintPreview.Text = "Preview";
               this.chkPrintPreview.UseVisualStyleBackColor = true;
               // 
               // cmbPrintList
               // 
               this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbPrintList.FormattingEnabled = true;
               this.cmbPrintList.Location = new System.Drawing.Point(196, 4);
               this.cmbPrintList.Name = "cmbPrintList";
               this.cmbPrintList.Size = new System.Drawing.Size(148, 21);
               this.cmbPrintList.TabIndex = 166;
               // 
               // pnlHeader
               // 
               this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
               this.pnlHeader.Controls.Add(this.lblHeader);
               this.pnlHeader.Controls.Add(this.label6);
               this.pnlHeader.Controls.Add(this.label7);
               this.pnlHeader.Location = new System.Drawing.Point(6, 12);
               this.pnlHeader.Name = "pnlHeader";
               this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
               this.pnlHeader.TabIndex = 14;
               // 
               // lblHeader
               // 
               this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
               this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
               this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
               this.lblHeader.Location = new System.Drawing.Point(378, 3);
               this.lblHeader.Name = "lblHeader";
               this.lblHeader.Size = new System.Drawing.Size(433, 43);
               this.lblHeader.TabIndex = 2;
               this.lblHeader.Text = "GST PURCHASE LIST";
               this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
               // 
               // label6
               // 
               this.label6.AutoSize = true;
               this.label6.ForeColor = System.Drawing.Color.IndianRed;
               this.label6.Location = new System.Drawing.Point(229, 22);
               this.label6.Name = "label6";
               this.label6.Size = new System.Drawing.Size(119, 13);
               this.label6.TabIndex = 27;
               this.label6.Text = "Type Searching words :";
               this.label6.Visible = false;
               // 
               // label7
               // 
               this.label7.AutoSize = true;
               this.label7.ForeColor = System.Drawing.Color.IndianRed;
               this.label7.Location = new System.Drawing.Point(238, 3);
               this.label7.Name = "label7";
               this.label7.Size = new System.Drawing.Size(59, 13);
               this.label7.TabIndex = 24;
               this.label7.Text = "Search By:";
               this.label7.Visible = false;
               // 
               // gbWork
               // 
               this.gbWork.Controls.Add(this.groupBox1);
               this.gbWork.Controls.Add(this.gbWork1);
               this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.gbWork.Location = new System.Drawing.Point(6, 44);
               this.gbWork.Name = "gbWork";
               this.gbWork.Size = new System.Drawing.Size(1010, 560);
               this.gbWork.TabIndex = 12;
               this.gbWork.TabStop = false;
               // 
               // groupBox1
               // 
               this.groupBox1.Controls.Add(this.label16);
               this.groupBox1.Controls.Add(this.label17);
               this.groupBox1.Controls.Add(this.dtpDueDate);
               this.groupBox1.Controls.Add(this.label3);
               this.groupBox1.Controls.Add(this.alstAgent);
               this.groupBox1.Controls.Add(this.txtINvNO);
               this.groupBox1.Controls.Add(this.label5);
               this.groupBox1.Controls.Add(this.label4);
               this.groupBox1.Controls.Add(this.alstSupplier);
               this.groupBox1.Controls.Add(this.txtPurNo);
               this.groupBox1.Controls.Add(this.CmbUser);
               this.groupBox1.Controls.Add(this.txtAmountFrom);
               this.groupBox1.Controls.Add(this.txtPaymentDays);
               this.groupBox1.Controls.Add(this.label8);
               this.groupBox1.Controls.Add(this.label13);
               this.groupBox1.Controls.Add(this.amPeriod);
               this.groupBox1.Controls.Add(this.cmbPaidType);
               this.groupBox1.Controls.Add(this.txtAmountTo);
               this.groupBox1.Controls.Add(this.cmbCashCredit);
               this.groupBox1.Controls.Add(this.label9);
               this.groupBox1.Controls.Add(this.label14);
               this.groupBox1.Controls.Add(this.btnFilter);
               this.groupBox1.Controls.Add(this.label12);
               this.groupBox1.Controls.Add(this.txtTransport);
               this.groupBox1.Controls.Add(this.txtCity);
               this.groupBox1.Controls.Add(this.label2);
               this.groupBox1.Controls.Add(this.cmbsales);
               this.groupBox1.Location = new System.Drawing.Point(4, 8);
               this.groupBox1.Name = "groupBox1";
               this.groupBox1.Size = new System.Drawing.Size(1002, 64);
               this.groupBox1.TabIndex = 180;
               this.groupBox1.TabStop = false;
               // 
               // label16
               // 
               this.label16.AutoSize = true;
               this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label16.ForeColor = System.Drawing.Color.IndianRed;
               this.label16.Location = new System.Drawing.Point(726, 42);
               this.label16.Margin = new System.Windows.Forms.Padding(0);
               this.label16.Name = "label16";
               this.label16.Size = new System.Drawing.Size(31, 17);
               this.label16.TabIndex = 21;
               this.label16.Text = "Day";
               // 
               // label17
               // 
               this.label17.AutoSize = true;
               this.label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label17.ForeColor = System.Drawing.Color.Black;
               this.label17.Location = new System.Drawing.Point(6, 13);
               this.label17.Name = "label17";
               this.label17.Size = new System.Drawing.Size(15, 17);
               this.label17.TabIndex = 0;
               this.label17.Text = "&0";
               // 
               // dtpDueDate
               // 
               this.dtpDueDate.CustomFormat = "dd/MM/yyyy ";
               this.dtpDueDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
               this.dtpDueDate.Location = new System.Drawing.Point(791, 38);
               this.dtpDueDate.Name = "dtpDueDate";
               this.dtpDueDate.Size = new System.Drawing.Size(84, 24);
               this.dtpDueDate.TabIndex = 23;
               // 
               // label3
               // 
               this.label3.AutoSize = true;
               this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label3.ForeColor = System.Drawing.Color.IndianRed;
               this.label3.Location = new System.Drawing.Point(347, 42);
               this.label3.Margin = new System.Windows.Forms.Padding(0);
               this.label3.Name = "label3";
               this.label3.Size = new System.Drawing.Size(52, 17);
               this.label3.TabIndex = 13;
               this.label3.Text = "&6PurNo";
               // 
               // alstAgent
               // 
               this.alstAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.alstAgent.Location = new System.Drawing.Point(603, 15);
               this.alstAgent.Name = "alstAgent";
               this.alstAgent.SelId = 0;
               this.alstAgent.SelText = "";
               this.alstAgent.Size = new System.Drawing.Size(122, 21);
               this.alstAgent.TabIndex = 5;
               this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAgent_SelIndexChanged);
               this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
               // 
               // txtINvNO
               // 
               this.txtINvNO.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtINvNO.Location = new System.Drawing.Point(400, 38);
               this.txtINvNO.Name = "txtINvNO";
               this.txtINvNO.Size = new System.Drawing.Size(46, 24);
               this.txtINvNO.TabIndex = 14;
               this.txtINvNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtINvNO_KeyPress);
               // 
               // label5
               // 
               this.label5.AutoSize = true;
               this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label5.ForeColor = System.Drawing.Color.Black;
               this.label5.Location = new System.Drawing.Point(553, 18);
               this.label5.Margin = new System.Windows.Forms.Padding(0);
               this.label5.Name = "label5";
               this.label5.Size = new System.Drawing.Size(50, 17);
               this.label5.TabIndex = 4;
               this.label5.Text = "&2Agent";
               // 
               // label4
               // 
               this.label4.AutoSize = true;
               this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label4.ForeColor = System.Drawing.Color.IndianRed;
               this.label4.Location = new System.Drawing.Point(447, 42);
               this.label4.Margin = new System.Windows.Forms.Padding(0);
               this.label4.Name = "label4";
               this.label4.Size = new System.Drawing.Size(51, 17);
               this.label4.TabIndex = 15;
               this.label4.Text = "&7InvNo";
               // 
               // alstSupplier
               // 
               this.alstSupplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.alstSupplier.Location = new System.Drawing.Point(400, 14);
               this.alstSupplier.Name = "alstSupplier";
               this.alstSupplier.SelId = 0;
               this.alstSupplier.SelText = "";
               this.alstSupplier.Size = new System.Drawing.Size(151, 22);
               this.alstSupplier.TabIndex = 3;
               this.alstSupplier.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
               this.alstSupplier.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
               this.alstSupplier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
               // 
               // txtPurNo
               // 
               this.txtPurNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtPurNo.Location = new System.Drawing.Point(492, 38);
               this.txtPurNo.Name = "txtPurNo";
               this.txtPurNo.Size = new System.Drawing.Size(59, 24);
               this.txtPurNo.TabIndex = 16;
               // 
               // CmbUser
               // 
               this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.CmbUser.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.CmbUser.FormattingEnabled = true;
               this.CmbUser.Location = new System.Drawing.Point(953, 38);
               this.CmbUser.Name = "CmbUser";
               this.CmbUser.Size = new System.Drawing.Size(45, 23);
               this.CmbUser.TabIndex = 25;
               this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
               // 
               // txtAmountFrom
               // 
               this.txtAmountFrom.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtAmountFrom.Location = new System.Drawing.Point(604, 38);
               this.txtAmountFrom.Name = "txtAmountFrom";
               this.txtAmountFrom.Size = new System.Drawing.Size(49, 24);
               this.txtAmountFrom.TabIndex = 18;
               this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               // 
               // txtPaymentDays
               // 
               this.txtPaymentDays.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtPaymentDays.Location = new System.Drawing.Point(757, 38);
               this.txtPaymentDays.Name = "txtPaymentDays";
               this.txtPaymentDays.Size = new System.Drawing.Size(35, 24);
               this.txtPaymentDays.TabIndex = 22;
               this.txtPaymentDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPaymentDays_KeyPress);
               // 
               // label8
               // 
               this.label8.AutoSize = true;
               this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label8.ForeColor = System.Drawing.Color.IndianRed;
               this.label8.Location = new System.Drawing.Point(553, 42);
               this.label8.Margin = new System.Windows.Forms.Padding(0);
               this.label8.Name = "label8";
               this.label8.Size = new System.Drawing.Size(42, 17);
               this.label8.TabIndex = 17;
               this.label8.Text = "&8 Amt";
               // 
               // label13
               // 
               this.label13.AutoSize = true;
               this.label13.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label13.ForeColor = System.Drawing.Color.Black;
               this.label13.Location = new System.Drawing.Point(347, 18);
               this.label13.Margin = new System.Windows.Forms.Padding(0);
               this.label13.Name = "label13";
               this.label13.Size = new System.Drawing.Size(50, 17);
               this.label13.TabIndex = 2;
               this.label13.Text = "&1Supp.";
               // 
               // amPeriod
               // 
               this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
               this.amPeriod.Location = new System.Drawing.Point(19, 10);
               this.amPeriod.Month = "1";
               this.amPeriod.Name = "amPeriod";
               this.amPeriod.Period = "MONTHWISE";
               this.amPeriod.Size = new System.Drawing.Size(328, 26);
               this.amPeriod.TabIndex = 1;
               this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
               // 
               // cmbPaidType
               // 
               this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbPaidType.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.cmbPaidType.FormattingEnabled = true;
               this.cmbPaidType.Location = new System.Drawing.Point(877, 38);
               this.cmbPaidType.Name = "cmbPaidType";
               this.cmbPaidType.Size = new System.Drawing.Size(74, 23);
               this.cmbPaidType.TabIndex = 24;
               this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
               // 
               // txtAmountTo
               // 
               this.txtAmountTo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtAmountTo.Location = new System.Drawing.Point(676, 38);
               this.txtAmountTo.Name = "txtAmountTo";
               this.txtAmountTo.Size = new System.Drawing.Size(49, 24);
               this.txtAmountTo.TabIndex = 20;
               this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               // 
               // cmbCashCredit
               // 
               this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbCashCredit.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.cmbCashCredit.FormattingEnabled = true;
               this.cmbCashCredit.Location = new System.Drawing.Point(877, 13);
               this.cmbCashCredit.Name = "cmbCashCredit";
               this.cmbCashCredit.Size = new System.Drawing.Size(74, 23);
               this.cmbCashCredit.TabIndex = 8;
               this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbCashCredit_SelectedIndexChanged);
               // 
               // label9
               // 
               this.label9.AutoSize = true;
               this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label9.ForeColor = System.Drawing.Color.IndianRed;
               this.label9.Location = new System.Drawing.Point(654, 42);
               this.label9.Margin = new System.Windows.Forms.Padding(0);
               this.label9.Name = "label9";
               this.label9.Size = new System.Drawing.Size(22, 17);
               this.label9.TabIndex = 19;
               this.label9.Text = "To";
               // 
               // label14
               // 
               this.label14.AutoSize = true;
               this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label14.ForeColor = System.Drawing.Color.Black;
               this.label14.Location = new System.Drawing.Point(205, 42);
               this.label14.Margin = new System.Windows.Forms.Padding(0);
               this.label14.Name = "label14";
               this.label14.Size = new System.Drawing.Size(40, 17);
               this.label14.TabIndex = 11;
               this.label14.Text = "&5 City";
               // 
               // btnFilter
               // 
               this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
               this.btnFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.btnFilter.ForeColor = System.Drawing.Color.Purple;
               this.btnFilter.Location = new System.Drawing.Point(953, 13);
               this.btnFilter.Name = "btnFilter";
               this.btnFilter.Size = new System.Drawing.Size(47, 25);
               this.btnFilter.TabIndex = 26;
               this.btnFilter.Text = "&Filter";
               this.btnFilter.UseVisualStyleBackColor = true;
               this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
               // 
               // label12
               // 
               this.label12.AutoSize = true;
               this.label12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label12.ForeColor = System.Drawing.Color.Purple;
               this.label12.Location = new System.Drawing.Point(5, 42);
               this.label12.Name = "label12";
               this.label12.Size = new System.Drawing.Size(61, 17);
               this.label12.TabIndex = 9;
               this.label12.Text = "&4 Pur.A/c";
               // 
               // txtTransport
               // 
               this.txtTransport.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtTransport.Location = new System.Drawing.Point(785, 14);
               this.txtTransport.Name = "txtTransport";
               this.txtTransport.Size = new System.Drawing.Size(88, 24);
               this.txtTransport.TabIndex = 7;
               this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
               this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
               // 
               // txtCity
               // 
               this.txtCity.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.txtCity.Location = new System.Drawing.Point(245, 38);
               this.txtCity.Name = "txtCity";
               this.txtCity.Size = new System.Drawing.Size(102, 24);
               this.txtCity.TabIndex = 12;
               this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
               this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
               // 
               // label2
               // 
               this.label2.AutoSize = true;
               this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label2.ForeColor = System.Drawing.Color.Purple;
               this.label2.Location = new System.Drawing.Point(725, 18);
               this.label2.Margin = new System.Windows.Forms.Padding(0);
               this.label2.Name = "label2";
               this.label2.Size = new System.Drawing.Size(63, 17);
               this.label2.TabIndex = 6;
               this.label2.Text = "&3Delivery";
               // 
               // cmbsales
               // 
               this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbsales.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.cmbsales.FormattingEnabled = true;
               this.cmbsales.Location = new System.Drawing.Point(73, 38);
               this.cmbsales.Name = "cmbsales";
               this.cmbsales.Size = new System.Drawing.Size(130, 23);
               this.cmbsales.TabIndex = 10;
               this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged_1);
               // 
               // gbWork1
               // 
               this.gbWork1.Controls.Add(this.label52);
               this.gbWork1.Controls.Add(this.cmbRegisterd);
               this.gbWork1.Controls.Add(this.chkWithPymtDays);
               this.gbWork1.Controls.Add(this.cmbLocalOutStation);
               this.gbWork1.Controls.Add(this.chkshowLastyer);
               this.gbWork1.Controls.Add(this.chkSelectAll);
               this.gbWork1.Controls.Add(this.txtSerch);
               this.gbWork1.Controls.Add(this.dataGridView1);
               this.gbWork1.Location = new System.Drawing.Point(3, 74);
               this.gbWork1.Name = "gbWork1";
               this.gbWork1.Size = new System.Drawing.Size(1002, 491);
               this.gbWork1.TabIndex = 188;
               this.gbWork1.TabStop = false;
               // 
               // chkWithPymtDays
               // 
               this.chkWithPymtDays.AutoSize = true;
               this.chkWithPymtDays.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.chkWithPymtDays.Location = new System.Drawing.Point(263, 12);
               this.chkWithPymtDays.Name = "chkWithPymtDays";
               this.chkWithPymtDays.Size = new System.Drawing.Size(118, 21);
               this.chkWithPymtDays.TabIndex = 181;
               this.chkWithPymtDays.Text = "With PymtDays";
               this.chkWithPymtDays.UseVisualStyleBackColor = true;
               this.chkWithPymtDays.Click += new System.EventHandler(this.chkWithPymtDays_Click);
               // 
               // chkshowLastyer
               // 
               this.chkshowLastyer.AutoSize = true;
               this.chkshowLastyer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.chkshowLastyer.Location = new System.Drawing.Point(98, 12);
               this.chkshowLastyer.Name = "chkshowLastyer";
               this.chkshowLastyer.Size = new System.Drawing.Size(157, 21);
               this.chkshowLastyer.TabIndex = 33;
               this.chkshowLastyer.Text = "Show LastYear Record";
               this.chkshowLastyer.UseVisualStyleBackColor = true;
               this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
               // 
               // chkSelectAll
               // 
               this.chkSelectAll.AutoSize = true;
               this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
               this.chkSelectAll.Name = "chkSelectAll";
               this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
               this.chkSelectAll.TabIndex = 10;
               this.chkSelectAll.Text = "Select All";
               this.chkSelectAll.UseVisualStyleBackColor = true;
               this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
               // 
               // txtSerch
               // 
               this.txtSerch.Location = new System.Drawing.Point(748, 11);
               this.txtSerch.Name = "txtSerch";
               this.txtSerch.Size = new System.Drawing.Size(250, 21);
               this.txtSerch.TabIndex = 16;
               this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
               this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
               // 
               // dataGridView1
               // 
               this.dataGridView1.AllowUserToAddRows = false;
               dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
               dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
               this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
               this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
               this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
               this.dataGridView1.Location = new System.Drawing.Point(6, 37);
               this.dataGridView1.Name = "dataGridView1";
               this.dataGridView1.ReadOnly = true;
               this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
               this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
               this.dataGridView1.Size = new System.Drawing.Size(980, 447);
               this.dataGridView1.TabIndex = 9;
               this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
               this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
               this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
               // 
               // btnTransport
               // 
               this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.btnTransport.ForeColor = System.Drawing.Color.Purple;
               this.btnTransport.Location = new System.Drawing.Point(179, 705);
               this.btnTransport.Name = "btnTransport";
               this.btnTransport.Size = new System.Drawing.Size(114, 27);
               this.btnTransport.TabIndex = 22;
               this.btnTransport.Text = "&Transport";
               this.btnTransport.Visible = false;
               this.btnTransport.UseVisualStyleBackColor = true;
               // 
               // btnjobworkReg
               // 
               this.btnjobworkReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
               this.btnjobworkReg.ForeColor = System.Drawing.Color.Purple;
               this.btnjobworkReg.Location = new System.Drawing.Point(334, 690);
               this.btnjobworkReg.Name = "btnjobworkReg";
               this.btnjobworkReg.Size = new System.Drawing.Size(83, 42);
               this.btnjobworkReg.TabIndex = 29;
               this.btnjobworkReg.Text = "jobwork Reg.";
               this.btnjobworkReg.Visible = false;
               this.btnjobworkReg.UseVisualStyleBackColor = true;
               // 
               // label52
               // 
               this.label52.AutoSize = true;
               this.label52.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.label52.ForeColor = System.Drawing.Color.Purple;
               this.label52.Location = new System.Drawing.Point(517, 14);
               this.label52.Name = "label52";
               this.label52.Size = new System.Drawing.Size(87, 17);
               this.label52.TabIndex = 187;
               this.label52.Text = "Invoice Type:";
               // 
               // cmbRegisterd
               // 
               this.cmbRegisterd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbRegisterd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
               this.cmbRegisterd.FormattingEnabled = true;
               this.cmbRegisterd.Location = new System.Drawing.Point(606, 11);
               this.cmbRegisterd.Name = "cmbRegisterd";
               this.cmbRegisterd.Size = new System.Drawing.Size(111, 23);
               this.cmbRegisterd.TabIndex = 186;
               this.cmbRegisterd.SelectedIndexChanged += new System.EventHandler(this.cmbRegisterd_SelectedIndexChanged);
               // 
               // cmbLocalOutStation
               // 
               this.cmbLocalOutStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
               this.cmbLocalOutStation.FormattingEnabled = true;
               this.cmbLocalOutStation.Location = new System.Drawing.Point(410, 11);
               this.cmbLocalOutStation.Name = "cmbLocalOutStation";
               this.cmbLocalOutStation.Size = new System.Drawing.Size(106, 23);
               this.cmbLocalOutStation.TabIndex = 185;
               this.cmbLocalOutStation.SelectedIndexChanged += new System.EventHandler(this.cmbLocalOutStation_SelectedIndexChanged);
               // 
               // frmGPurchasediscountBELLEVIOList
               // 
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
               this.ClientSize = new System.Drawing.Size(1019, 672);
               this.Controls.Add(this.gbMain);
               this.Controls.Add(this.btnjobworkReg);
               this.Controls.Add(this.button1);
               this.Controls.Add(this.btnTransport);
               this.KeyPreview = true;
               this.Name = "frmGPurchasediscountBELLEVIOList";
               this.Text = "\\";
               this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
               this.Load += new System.EventHandler(this.frmGPurchasediscountBELLEVIOList_Load);
               this.Activated += new System.EventHandler(this.frmGPurchasediscountBELLEVIOList_Activated);
               this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGPurchasediscountBELLEVIOList_FormClosed);
               this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGPurchasediscountBELLEVIOList_KeyPress);
               this.gbMain.ResumeLayout(false);
               this.pnlFooter.ResumeLayout(false);
               this.pnlFooter.PerformLayout();
               this.pnlHeader.ResumeLayout(false);
               this.pnlHeader.PerformLayout();
               this.gbWork.ResumeLayout(false);
               this.groupBox1.ResumeLayout(false);
               this.groupBox1.PerformLayout();
               this.gbWork1.ResumeLayout(false);
               this.gbWork1.PerformLayout();
               ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
               this.ResumeLayout(false);

          }
          #endregion

          private System.ComponentModel.IContainer components = null;
          private System.Windows.Forms.GroupBox gbMain;
          private System.Windows.Forms.Panel pnlFooter;
          private System.Windows.Forms.CheckBox chkPrintPreview;
          private System.Windows.Forms.Button btnUpdateLRNo;
          private System.Windows.Forms.Button btnCancel;
          private System.Windows.Forms.Button btnEdit;
          private System.Windows.Forms.Button btnDelete;
          private System.Windows.Forms.Panel pnlHeader;
          private System.Windows.Forms.Label lblHeader;
          private System.Windows.Forms.GroupBox gbWork;
          private System.Windows.Forms.CheckBox chkSelectAll;
          private System.Windows.Forms.DataGridView dataGridView1;
          private System.Windows.Forms.Label label9;
          private System.Windows.Forms.TextBox txtPurNo;
          private System.Windows.Forms.TextBox txtAmountTo;
          private AmisysPeriodL.AmisysPeriodL amPeriod;
          private System.Windows.Forms.Label label8;
          private System.Windows.Forms.TextBox txtAmountFrom;
          private System.Windows.Forms.Label label4;
          private System.Windows.Forms.Label label6;
          private System.Windows.Forms.TextBox txtINvNO;
          private System.Windows.Forms.Button btnFilter;
          private System.Windows.Forms.Label label7;
          private System.Windows.Forms.Button btnView;
          private System.Windows.Forms.TextBox txtCity;
          private System.Windows.Forms.Label label14;
          private System.Windows.Forms.ComboBox cmbPaidType;
          private System.Windows.Forms.ComboBox cmbCashCredit;
          private System.Windows.Forms.Label label2;
          private System.Windows.Forms.TextBox txtPaymentDays;
          private System.Windows.Forms.ComboBox cmbsales;
          private System.Windows.Forms.Label label12;
          private System.Windows.Forms.Label label13;
          private System.Windows.Forms.Label label17;
          private System.Windows.Forms.TextBox txtTransport;
          private System.Windows.Forms.ComboBox cmbPrintList;
          private System.Windows.Forms.DateTimePicker dtpDueDate;
          private System.Windows.Forms.TextBox txtSerch;
          private System.Windows.Forms.Label label3;
          private System.Windows.Forms.ComboBox CmbUser;
          private System.Windows.Forms.GroupBox gbWork1;
          private System.Windows.Forms.CheckBox chkshowLastyer;
          private ObbeNix.ObbeNixGrid alstSupplier;
          private System.Windows.Forms.Button btnPrint;
          private System.Windows.Forms.Button btnTransport;
          private System.Windows.Forms.Button btnjobworkReg;
          private System.Windows.Forms.Label label5;
          private ObbeNix.ObbeNixGrid alstAgent;
          private System.Windows.Forms.Label label16;
          private System.Windows.Forms.CheckBox chkWithAddress;
          private System.Windows.Forms.Button btnGenerateComm;
          private System.Windows.Forms.TextBox txtAgnetCommPer;
          private System.Windows.Forms.Button BtnUpAComm;
          private System.Windows.Forms.CheckBox chkWithPymtDays;
          private System.Windows.Forms.GroupBox groupBox1;
          private System.Windows.Forms.Label label1;
          private System.Windows.Forms.ComboBox cmbComm;
          private System.Windows.Forms.Label label52;
          private System.Windows.Forms.ComboBox cmbRegisterd;
          private System.Windows.Forms.ComboBox cmbLocalOutStation;
     }
}
