using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Voucher
{
    public class frmAgentCommReceiptNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbCashBank = new System.Windows.Forms.ComboBox();
            this.cmbAccName = new System.Windows.Forms.ComboBox();
            this.lblAccount4 = new System.Windows.Forms.Label();
            this.txtPymtClsgBal = new System.Windows.Forms.TextBox();
            this.txtExpcClsgBal = new System.Windows.Forms.TextBox();
            this.txtRcptNo = new System.Windows.Forms.TextBox();
            this.txtPVoucherType = new System.Windows.Forms.TextBox();
            this.txtRcptNumber = new System.Windows.Forms.TextBox();
            this.txtVType = new System.Windows.Forms.TextBox();
            this.txtPvoucherNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAmt1 = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.GrpBank = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtDrawnOn = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpChqDate = new System.Windows.Forms.DateTimePicker();
            this.txtchqNo = new System.Windows.Forms.TextBox();
            this.dtpbankdate = new System.Windows.Forms.DateTimePicker();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtAmt4 = new System.Windows.Forms.TextBox();
            this.txtAmt3 = new System.Windows.Forms.TextBox();
            this.txtAmt2 = new System.Windows.Forms.TextBox();
            this.lblAccount3 = new System.Windows.Forms.Label();
            this.lblAccount2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.alstAccount4 = new ObbeNix.ObbeNix();
            this.alstAccount3 = new ObbeNix.ObbeNix();
            this.alstAccount2 = new ObbeNix.ObbeNix();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork.SuspendLayout();
            this.GrpBank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(371, 41);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(306, 24);
            this.dtpDate.TabIndex = 0;
            // 
            // cmbCashBank
            // 
            this.cmbCashBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBank.FormattingEnabled = true;
            this.cmbCashBank.Location = new System.Drawing.Point(371, 92);
            this.cmbCashBank.Name = "cmbCashBank";
            this.cmbCashBank.Size = new System.Drawing.Size(307, 23);
            this.cmbCashBank.TabIndex = 2;
            this.cmbCashBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // cmbAccName
            // 
            this.cmbAccName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccName.FormattingEnabled = true;
            this.cmbAccName.Location = new System.Drawing.Point(865, 119);
            this.cmbAccName.Name = "cmbAccName";
            this.cmbAccName.Size = new System.Drawing.Size(295, 23);
            this.cmbAccName.TabIndex = 21;
            this.cmbAccName.Visible = false;
            // 
            // lblAccount4
            // 
            this.lblAccount4.AutoSize = true;
            this.lblAccount4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount4.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount4.Location = new System.Drawing.Point(224, 180);
            this.lblAccount4.Name = "lblAccount4";
            this.lblAccount4.Size = new System.Drawing.Size(35, 17);
            this.lblAccount4.TabIndex = 30;
            this.lblAccount4.Text = "Acc4";
            // 
            // txtPymtClsgBal
            // 
            this.txtPymtClsgBal.Location = new System.Drawing.Point(883, 89);
            this.txtPymtClsgBal.Name = "txtPymtClsgBal";
            this.txtPymtClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtPymtClsgBal.TabIndex = 22;
            this.txtPymtClsgBal.Visible = false;
            // 
            // txtExpcClsgBal
            // 
            this.txtExpcClsgBal.Location = new System.Drawing.Point(883, 60);
            this.txtExpcClsgBal.Name = "txtExpcClsgBal";
            this.txtExpcClsgBal.Size = new System.Drawing.Size(98, 24);
            this.txtExpcClsgBal.TabIndex = 23;
            this.txtExpcClsgBal.Visible = false;
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new System.Drawing.Point(457, 15);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new System.Drawing.Size(55, 24);
            this.txtRcptNo.TabIndex = 18;
            this.txtRcptNo.TextChanged += new System.EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtPVoucherType
            // 
            this.txtPVoucherType.Enabled = false;
            this.txtPVoucherType.Location = new System.Drawing.Point(427, 15);
            this.txtPVoucherType.Name = "txtPVoucherType";
            this.txtPVoucherType.Size = new System.Drawing.Size(29, 24);
            this.txtPVoucherType.TabIndex = 17;
            this.txtPVoucherType.TextChanged += new System.EventHandler(this.txtPVoucherType_TextChanged);
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Enabled = false;
            this.txtRcptNumber.Location = new System.Drawing.Point(514, 15);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new System.Drawing.Size(80, 24);
            this.txtRcptNumber.TabIndex = 19;
            // 
            // txtVType
            // 
            this.txtVType.Enabled = false;
            this.txtVType.Location = new System.Drawing.Point(597, 15);
            this.txtVType.Name = "txtVType";
            this.txtVType.Size = new System.Drawing.Size(80, 24);
            this.txtVType.TabIndex = 20;
            // 
            // txtPvoucherNo
            // 
            this.txtPvoucherNo.Enabled = false;
            this.txtPvoucherNo.Location = new System.Drawing.Point(371, 15);
            this.txtPvoucherNo.Name = "txtPvoucherNo";
            this.txtPvoucherNo.Size = new System.Drawing.Size(55, 24);
            this.txtPvoucherNo.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(224, 18);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(143, 17);
            this.label11.TabIndex = 18;
            this.label11.Text = "Voucher/Job Work No:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(224, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 4;
            this.label5.Text = "Date:";
            // 
            // txtAmt1
            // 
            this.txtAmt1.Location = new System.Drawing.Point(683, 94);
            this.txtAmt1.Name = "txtAmt1";
            this.txtAmt1.Size = new System.Drawing.Size(99, 24);
            this.txtAmt1.TabIndex = 3;
            this.txtAmt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt1.TextChanged += new System.EventHandler(this.txtAmt1_TextChanged);
            this.txtAmt1.Leave += new System.EventHandler(this.txtAmt1_Leave);
            this.txtAmt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt1_KeyPress);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.alstCustomer);
            this.gbWork.Controls.Add(this.label8);
            this.gbWork.Controls.Add(this.GrpBank);
            this.gbWork.Controls.Add(this.dtpbankdate);
            this.gbWork.Controls.Add(this.txtTotalAmount);
            this.gbWork.Controls.Add(this.textBox1);
            this.gbWork.Controls.Add(this.textBox2);
            this.gbWork.Controls.Add(this.txtAmt4);
            this.gbWork.Controls.Add(this.txtAmt3);
            this.gbWork.Controls.Add(this.txtAmt2);
            this.gbWork.Controls.Add(this.lblAccount3);
            this.gbWork.Controls.Add(this.lblAccount2);
            this.gbWork.Controls.Add(this.label4);
            this.gbWork.Controls.Add(this.alstAccount4);
            this.gbWork.Controls.Add(this.alstAccount3);
            this.gbWork.Controls.Add(this.alstAccount2);
            this.gbWork.Controls.Add(this.dataGridView1);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbCashBank);
            this.gbWork.Controls.Add(this.txtid);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.lblAccount4);
            this.gbWork.Controls.Add(this.txtPymtClsgBal);
            this.gbWork.Controls.Add(this.txtExpcClsgBal);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtPVoucherType);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.txtVType);
            this.gbWork.Controls.Add(this.txtPvoucherNo);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt1);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.label3);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Controls.Add(this.cmbAccName);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Maroon;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Enter += new System.EventHandler(this.gbWork_Enter);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(371, 67);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(307, 22);
            this.alstCustomer.TabIndex = 1;
            this.alstCustomer.Load += new System.EventHandler(this.alstCustomer_Load);
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstCustomer_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.label8.Location = new System.Drawing.Point(681, 233);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 17);
            this.label8.TabIndex = 55;
            this.label8.Text = "Bank Date:";
            this.label8.Visible = false;
            // 
            // GrpBank
            // 
            this.GrpBank.Controls.Add(this.label6);
            this.GrpBank.Controls.Add(this.label16);
            this.GrpBank.Controls.Add(this.txtBranch);
            this.GrpBank.Controls.Add(this.txtDrawnOn);
            this.GrpBank.Controls.Add(this.label14);
            this.GrpBank.Controls.Add(this.label2);
            this.GrpBank.Controls.Add(this.dtpChqDate);
            this.GrpBank.Controls.Add(this.txtchqNo);
            this.GrpBank.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.GrpBank.ForeColor = System.Drawing.Color.IndianRed;
            this.GrpBank.Location = new System.Drawing.Point(263, 254);
            this.GrpBank.Name = "GrpBank";
            this.GrpBank.Size = new System.Drawing.Size(496, 51);
            this.GrpBank.TabIndex = 8;
            this.GrpBank.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(166, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 17);
            this.label6.TabIndex = 51;
            this.label6.Text = "Date:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Purple;
            this.label16.Location = new System.Drawing.Point(31, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 17);
            this.label16.TabIndex = 50;
            this.label16.Text = "Cheque No:";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new System.Drawing.Point(366, 27);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(128, 24);
            this.txtBranch.TabIndex = 3;
            this.txtBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranch_KeyDown);
            // 
            // txtDrawnOn
            // 
            this.txtDrawnOn.Location = new System.Drawing.Point(237, 27);
            this.txtDrawnOn.Name = "txtDrawnOn";
            this.txtDrawnOn.Size = new System.Drawing.Size(128, 24);
            this.txtDrawnOn.TabIndex = 2;
            this.txtDrawnOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDrawnOn_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Purple;
            this.label14.Location = new System.Drawing.Point(266, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 17);
            this.label14.TabIndex = 49;
            this.label14.Text = "Drawn On:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Purple;
            this.label2.Location = new System.Drawing.Point(403, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 48;
            this.label2.Text = "Branch:";
            // 
            // dtpChqDate
            // 
            this.dtpChqDate.Checked = false;
            this.dtpChqDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChqDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChqDate.Location = new System.Drawing.Point(137, 27);
            this.dtpChqDate.Name = "dtpChqDate";
            this.dtpChqDate.Size = new System.Drawing.Size(99, 24);
            this.dtpChqDate.TabIndex = 1;
            // 
            // txtchqNo
            // 
            this.txtchqNo.Location = new System.Drawing.Point(2, 27);
            this.txtchqNo.Name = "txtchqNo";
            this.txtchqNo.Size = new System.Drawing.Size(134, 24);
            this.txtchqNo.TabIndex = 0;
            this.txtchqNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtchqNo_KeyPress);
            // 
            // dtpbankdate
            // 
            this.dtpbankdate.Checked = false;
            this.dtpbankdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtpbankdate.CustomFormat = "dd/MM/yyyy";
            this.dtpbankdate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.dtpbankdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbankdate.Location = new System.Drawing.Point(762, 229);
            this.dtpbankdate.Name = "dtpbankdate";
            this.dtpbankdate.Size = new System.Drawing.Size(99, 24);
            this.dtpbankdate.TabIndex = 54;
            this.dtpbankdate.Value = new System.DateTime(2011, 11, 7, 0, 0, 0, 0);
            this.dtpbankdate.Visible = false;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Location = new System.Drawing.Point(683, 203);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Size = new System.Drawing.Size(99, 24);
            this.txtTotalAmount.TabIndex = 43;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(53, 131);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(92, 24);
            this.textBox1.TabIndex = 9;
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(96, 107);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(30, 24);
            this.textBox2.TabIndex = 11;
            this.textBox2.Visible = false;
            // 
            // txtAmt4
            // 
            this.txtAmt4.Location = new System.Drawing.Point(683, 176);
            this.txtAmt4.Name = "txtAmt4";
            this.txtAmt4.Size = new System.Drawing.Size(99, 24);
            this.txtAmt4.TabIndex = 6;
            this.txtAmt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt4.TextChanged += new System.EventHandler(this.txtAmt4_TextChanged);
            this.txtAmt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt4_KeyPress);
            // 
            // txtAmt3
            // 
            this.txtAmt3.Location = new System.Drawing.Point(683, 149);
            this.txtAmt3.Name = "txtAmt3";
            this.txtAmt3.Size = new System.Drawing.Size(99, 24);
            this.txtAmt3.TabIndex = 5;
            this.txtAmt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt3.TextChanged += new System.EventHandler(this.txtAmt3_TextChanged);
            this.txtAmt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt3_KeyPress);
            // 
            // txtAmt2
            // 
            this.txtAmt2.Location = new System.Drawing.Point(683, 121);
            this.txtAmt2.Name = "txtAmt2";
            this.txtAmt2.Size = new System.Drawing.Size(99, 24);
            this.txtAmt2.TabIndex = 4;
            this.txtAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmt2.TextChanged += new System.EventHandler(this.txtAmt2_TextChanged);
            this.txtAmt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt2_KeyPress);
            // 
            // lblAccount3
            // 
            this.lblAccount3.AutoSize = true;
            this.lblAccount3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount3.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount3.Location = new System.Drawing.Point(224, 152);
            this.lblAccount3.Name = "lblAccount3";
            this.lblAccount3.Size = new System.Drawing.Size(35, 17);
            this.lblAccount3.TabIndex = 37;
            this.lblAccount3.Text = "Acc3";
            // 
            // lblAccount2
            // 
            this.lblAccount2.AutoSize = true;
            this.lblAccount2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount2.ForeColor = System.Drawing.Color.Purple;
            this.lblAccount2.Location = new System.Drawing.Point(224, 124);
            this.lblAccount2.Name = "lblAccount2";
            this.lblAccount2.Size = new System.Drawing.Size(35, 17);
            this.lblAccount2.TabIndex = 36;
            this.lblAccount2.Text = "Acc2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(224, 216);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 35;
            this.label4.Text = "Remarks :";
            // 
            // alstAccount4
            // 
            this.alstAccount4.Location = new System.Drawing.Point(371, 170);
            this.alstAccount4.Name = "alstAccount4";
            this.alstAccount4.SelId = 0;
            this.alstAccount4.SelText = "";
            this.alstAccount4.SelText2 = "";
            this.alstAccount4.ShowDefault = false;
            this.alstAccount4.Size = new System.Drawing.Size(307, 31);
            this.alstAccount4.TabIndex = 13;
            this.alstAccount4.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount4_SelIndexChanged);
            this.alstAccount4.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount4_ShowList);
            // 
            // alstAccount3
            // 
            this.alstAccount3.Location = new System.Drawing.Point(371, 143);
            this.alstAccount3.Name = "alstAccount3";
            this.alstAccount3.SelId = 0;
            this.alstAccount3.SelText = "";
            this.alstAccount3.SelText2 = "";
            this.alstAccount3.ShowDefault = false;
            this.alstAccount3.Size = new System.Drawing.Size(307, 29);
            this.alstAccount3.TabIndex = 14;
            this.alstAccount3.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount3_SelIndexChanged);
            this.alstAccount3.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount3_ShowList);
            // 
            // alstAccount2
            // 
            this.alstAccount2.Location = new System.Drawing.Point(371, 116);
            this.alstAccount2.Name = "alstAccount2";
            this.alstAccount2.SelId = 0;
            this.alstAccount2.SelText = "";
            this.alstAccount2.SelText2 = "";
            this.alstAccount2.ShowDefault = false;
            this.alstAccount2.Size = new System.Drawing.Size(307, 31);
            this.alstAccount2.TabIndex = 15;
            this.alstAccount2.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAccount2_SelIndexChanged);
            this.alstAccount2.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAccount2_ShowList);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            this.dataGridView1.Location = new System.Drawing.Point(18, 309);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView1.Size = new System.Drawing.Size(973, 225);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // Check
            // 
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.Width = 20;
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(20, 107);
            this.txtid.Name = "txtid";
            this.txtid.Size = new System.Drawing.Size(40, 24);
            this.txtid.TabIndex = 10;
            this.txtid.Visible = false;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(371, 203);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(310, 49);
            this.txtRemarks.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Purple;
            this.label9.Location = new System.Drawing.Point(37, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 12;
            this.label9.Text = "Amount:";
            this.label9.Visible = false;
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Purple;
            this.label3.Location = new System.Drawing.Point(224, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Customer A/C Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(224, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Payment Type:";
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 42;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(351, 9);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(568, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(468, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(337, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "COMMISION RECEIPT NEW";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmAgentCommReceiptNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmAgentCommReceiptNew";
            this.Text = "frmreceipt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmAgentCommReceiptNew_Load);
            this.Activated += new System.EventHandler(this.frmAgentCommReceiptNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAgentCommReceiptNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAgentCommReceiptNew_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgentCommReceiptNew_FormClosing);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.GrpBank.ResumeLayout(false);
            this.GrpBank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cmbCashBank;
        private System.Windows.Forms.ComboBox cmbAccName;
        private System.Windows.Forms.Label lblAccount4;
        private System.Windows.Forms.TextBox txtPymtClsgBal;
        private System.Windows.Forms.TextBox txtExpcClsgBal;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtPVoucherType;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.TextBox txtVType;
        private System.Windows.Forms.TextBox txtPvoucherNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAmt1;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dataGridView1;
        public string SaveFlag = "New";
        private bool blnGridChanged = false;
        private string LogMessage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private ABM6_Voucher.Receipt ObjReceipt = new ABM6_Voucher.Receipt();
        private ABM6_Voucher.DataLayer.ReceiptDL ObjReceiptDL = new ABM6_Voucher.DataLayer.ReceiptDL(Program.MyCmp2, Program.oGlobal);
        private System.Collections.Generic.List<ABM6_reference.referenceM> ObjreferenceMLst = new System.Collections.Generic.List<ABM6_reference.referenceM>();
        private System.Collections.Generic.List<ABM6_reference.referenceT> ObjreferenceTLst = new System.Collections.Generic.List<ABM6_reference.referenceT>();
        private System.Windows.Forms.Label lblAccount3;
        private System.Windows.Forms.Label lblAccount2;
        private ObbeNix.ObbeNix alstAccount4;
        private ObbeNix.ObbeNix alstAccount3;
        private ObbeNix.ObbeNix alstAccount2;
        private System.Windows.Forms.TextBox txtAmt4;
        private System.Windows.Forms.TextBox txtAmt3;
        private System.Windows.Forms.TextBox txtAmt2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtTotalAmount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.GroupBox GrpBank;
        private System.Windows.Forms.DateTimePicker dtpChqDate;
        private System.Windows.Forms.TextBox txtchqNo;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label6;
        public string GridFlag = "N";
        public string Dateflag = "F";
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpbankdate;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private string TFlag = "T";
        private bool blnActivatedOnce = false;
        public long ReceiptId;
        public frmAgentCommReceiptNew()
        {
            InitializeComponent();
        }
        private bool ValidateNew()
        {
            try
            {
                bool isValid = true;

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return isValid = false;
                }

                if (cmbCashBank.Text.ToString() == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbCashBank.Focus();
                    return isValid = false;
                }

                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return isValid = false;
                }

                string Msg = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return isValid = false;
                }


                return isValid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long Id = 0;

                if (!ValidateNew())
                {
                    return;
                }

                if (Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt2.Text.ToString()) == Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Goods Return Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Goods Return Amount is not Matching");
                        return;
                    }
                }

                if (Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt3.Text.ToString()) == Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Goods Return Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Goods Return Amount is not Matching");
                        return;
                    }
                }
                if (Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (!(Convert.ToDouble(txtAmt4.Text.ToString()) == Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString())))
                        {
                            MessageBox.Show("Goods Return Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Goods Return Amount is not Matching");
                        return;
                    }
                }

                int receiptno = int.Parse(txtRcptNo.Text.ToString());
                bool validread = ObjReceiptDL.Validate_RcptNo_ForCom(receiptno, ReceiptId);
                if (!validread)
                {
                    MessageBox.Show(" Receipt No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRcptNo.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    Set_DataObject();
                    Id = ObjReceiptDL.Save_ForComm(ObjReceipt, SaveFlag, ObjreferenceMLst);

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptDL.GetVchNo_ForComm()).ToString();
                }
                else if (SaveFlag == "Edit")
                {

                    Set_DataObject();
                    Id = ObjReceiptDL.Save_ForComm(ObjReceipt, SaveFlag, ObjreferenceMLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    this.Close();

                }

                string ReceiptPrint = "T";
                ReceiptPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNewGrid", "PrintFlag", "F");

                if (ReceiptPrint != "F")
                {
                    System.Windows.Forms.DialogResult result1 = MessageBox.Show("Do you Want To Print Receipt", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result1)
                    {
                        case DialogResult.Yes:
                             Direct_Print_AfterSave(Id, ReceiptPrint);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char DataReceived = 'Y';
                Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "RECEIPT", DataReceived);
                string Report = "Receipt.rpt";
                ABM_6.Reports.Master.rptViewerCustomer CustRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                CustRpt.ReportName = Report.ToString();
                CustRpt.ReportPath = Program.oGlobal.RptPath;
                CustRpt.ParameterFieldCount = 3;
                string[] MyItems = new string[10];
                MyItems[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Report, Program.oGlobal.RptPath, 3, MyItems);
                }
                else
                {
                    CustRpt.item[0] = Program.oGlobal.MacId.ToString();
                    CustRpt.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                if (SaveFlag == "New")
                {
                    ObjReceipt.EntryDate__V_EntryDate = DateTime.Now;
                }

                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;

                if (txtid.Text == "")
                    ObjReceipt.ID__V_Id = 0;
                else
                    ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);

                ObjReceipt.Prefix__V_Prefix = "RCPTC";

                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = "ReceiptC";
                ObjReceipt.VoucherDate__V_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));

                Weldano.AmisysItem MyItem = (Weldano.AmisysItem)cmbCashBank.SelectedItem;
                ObjReceipt.CashBankAccountId = ((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value;
                ObjReceipt.CustomerAccountId = alstCustomer.SelId;
                ObjReceipt.Account2Id = alstAccount2.SelId;

                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[12, 1].Value != null && dataGridView1[12, 1].Value.ToString() != "0" && dataGridView1[12, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[12, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }
                ObjReceipt.Account3Id = alstAccount3.SelId;

                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[13, 1].Value != null && dataGridView1[13, 1].Value.ToString() != "0" && dataGridView1[13, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[13, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }
                ObjReceipt.Account4Id = alstAccount4.SelId;

                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[14, 1].Value != null && dataGridView1[14, 1].Value.ToString() != "0" && dataGridView1[14, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[14, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }

                ObjReceipt.CashBankAmount = Convert.ToDouble(txtAmt1.Text);
                ObjReceipt.CustomerAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;

                string CashAcc = ((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString();

                if (Program.oGlobal.cashAcc.ToString() == CashAcc)
                {
                    ObjReceipt.ChqNo__V_ChqNo = "";
                    ObjReceipt.DrawnOn__V_DrawnOn = "";
                    ObjReceipt.Branch__V_Branch = "";
                }
                else
                {
                    if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    {
                        ObjReceipt.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                    }
                    ObjReceipt.ChqDate__V_ChqDate = DateTime.Parse(dtpChqDate.Value.ToString("dd/MM/yyyy"));
                    ObjReceipt.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                    ObjReceipt.Branch__V_Branch = txtBranch.Text.ToString();
                }
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }

                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Set_TransactionData()
        {

            try
            {
                ObjreferenceMLst.Clear();
                int RowsCount = dataGridView1.Rows.Count;

                for (int i = 3; i < RowsCount - 1; i++)
                {
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {
                        double CrAmt = 0;
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            CrAmt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        }
                        if (CrAmt > 0)
                        {
                            ABM6_reference.referenceM objreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT objreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            objreferenceM.Type__R_Type = "RCPTC";
                            objreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());

                            objreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();

                            objreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            objreferenceM.UserId__R_UserId = Program.UserId;
                            objreferenceM.Year__R_Year = Program.CurrentYear;
                            objreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            objreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                            objreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                            objreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            objreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            objreferenceM.Sign__R_Sign = 'C';

                            double TotalAmt = 0;

                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                                {
                                    TotalAmt = Convert.ToDouble(dataGridView1[9, i].Value.ToString()) + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                }
                            }

                            if (dataGridView1[8, i].Value != null && dataGridView1[19, i].Value != null)
                            {

                                if (Convert.ToDouble(dataGridView1[8, i].Value.ToString()) == TotalAmt)
                                {
                                    objreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    objreferenceM.Clear__R_Clear = "F";
                                }
                            }

                            objreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();

                            Set_reference_transactionData(ref objreferenceM, i);

                            ObjreferenceMLst.Add(objreferenceM);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void checkamont_InGrid()
        {
            try
            {
                double PVCrAmt = 0;
                double ItemCrAmt = 0;

                blnGridChanged = false;

                int RowsCount = dataGridView1.Rows.Count;
                if (RowsCount > 0)
                {
                    if (dataGridView1[11, RowsCount - 1].Value != null && dataGridView1[11, RowsCount - 1].Value.ToString() != "")

                        ItemCrAmt = Convert.ToDouble(dataGridView1[11, RowsCount - 1].Value.ToString());
                    if (txtAmt1.Text != null && txtAmt1.Text.ToString() != "")
                    {
                        PVCrAmt = Convert.ToDouble(txtAmt1.Text.ToString());
                    }
                    if (PVCrAmt < ItemCrAmt)
                    {
                        for (int i = 3; i < RowsCount - 1; i++)
                        {
                            dataGridView1[1, i].Value = false;
                            dataGridView1[11, i].Value = "0";
                        }
                    }

                    blnGridChanged = true;
                    if (blnGridChanged)
                    {
                        Weldano.AmiGridView.RcptPymtGridCalculate(ref dataGridView1);

                        if (TFlag == "T")
                        {
                            if (GridFlag == "N")
                            {
                                this.fillAmtTextfromGrid();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT objreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            objreferenceT.Type__R_Type = "RCPTC";
                            objreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            objreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();

                            objreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                objreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                objreferenceT.Amt__R_Amt = 0;
                            }
                            objreferenceT.Sign__R_Sign = "C";

                            ObjreferenceM.ItemDetail.Add(objreferenceT);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);

                Set_DataGridView();
                Fill_CashBankCombo();
                alstCustomer.Clear();

                lblAccount2.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "Caption2", "");
                lblAccount3.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "Caption3", "");
                lblAccount4.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "Caption4", "");

                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
                dataGridView1.Rows.Clear();
                txtAmt1.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";
                txtAmt4.Text = "0";
                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";
                txtTotalAmount.Text = "0";

                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "lastAccSet", "F") == "T")
                {
                    alstCustomer_SelIndexChanged();
                }
                else
                {
                    alstCustomer.Clear();
                    cmbCashBank.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 360;
                alstCustomer.Y_Axis = gbWork.Location.Y + 145;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CashBankCombo()
        {
            try
            {
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                MyItems = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                if (MyItems.Count > 0)
                {
                    for (int i = 0; i < MyItems.Count; i++)
                    {
                        cmbCashBank.Items.Add(MyItems[i]);
                    }
                    cmbCashBank.Text = cmbCashBank.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmAgentCommReceiptNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumn()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                Weldano.AmiGridView.SetGridViewList("ReceiptNewGrid", ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData()
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                dtpDate.Value = DateTime.Now;
                Clear_Controls();
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptDL.GetVchNo_ForComm()).ToString();
                }
                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                ObjReceipt = ObjReceiptDL.Read_ForComm(ReceiptId);

                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbCashBank.Items.Count; i++)
                    {
                        Weldano.AmisysItem MyItem = new Weldano.AmisysItem();
                        MyItem = (Weldano.AmisysItem)cmbCashBank.Items[i];

                        if (MyItem.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbCashBank.Text = MyItem.Text;
                        }
                    }
                    txtAmt1.Text = ObjReceipt.CashBankAmount.ToString();
                }
                if (ObjReceipt.Account2Id > 0)
                {
                    alstAccount2.SelId = Convert.ToInt32(ObjReceipt.Account2Id);
                    alstAccount2.SelText = ObjReceipt.Account2Name;
                    txtAmt2.Text = ObjReceipt.Account2Amt.ToString();
                }
                if (ObjReceipt.Account3Id > 0)
                {
                    alstAccount3.SelId = Convert.ToInt32(ObjReceipt.Account3Id);
                    alstAccount3.SelText = ObjReceipt.Account3Name;
                    txtAmt3.Text = ObjReceipt.Account3Amt.ToString();
                }
                if (ObjReceipt.Account4Id > 0)
                {
                    alstAccount4.SelId = Convert.ToInt32(ObjReceipt.Account4Id);
                    alstAccount4.SelText = ObjReceipt.Account4Name;
                    txtAmt4.Text = ObjReceipt.Account4Amt.ToString();
                }

                if (ObjReceipt.CustomerAccountId > 0)
                {
                    alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                    alstCustomer.SelText = ObjReceipt.CustomerAccountName;
                }

                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
                int CusId = 0;

                CusId = alstCustomer.SelId;

                if (CusId > 0)
                {
                    List<ABM6_reference.referenceM> MyItems = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM obj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    MyItems = obj.Read_Pending_references_EditRCPT_ForComm(CusId, "COMR", ObjReceipt.ID__V_Id);
                    int Count = MyItems.Count;

                    Set_DataGridView();
                    if (txtAmt1.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtAmt1.Text);
                    else
                        dataGridView1[11, 1].Value = 0;

                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[12, 1].Value = double.Parse(txtAmt2.Text);
                    else
                        dataGridView1[12, 1].Value = 0;

                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[13, 1].Value = double.Parse(txtAmt3.Text);
                    else
                        dataGridView1[13, 1].Value = 0;

                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[14, 1].Value = double.Parse(txtAmt4.Text);
                    else
                        dataGridView1[14, 1].Value = 0;

                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[11, 0].Value = ObjReceipt.CashBankAccountId;
                    }

                    for (int i = 0; i < Count; i++)
                    {
                        int RowIndx = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(RowIndx, 1);
                        dataGridView1[0, RowIndx].Value = "I";

                        DataGridViewCheckBoxCell SelectAll = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[RowIndx].Cells[1] = SelectAll;
                        dataGridView1[1, RowIndx].Value = false;

                        dataGridView1[2, RowIndx].Value = MyItems[i].Id__R_Id;
                        dataGridView1[3, RowIndx].Value = MyItems[i].Type__R_Type;
                        dataGridView1[4, RowIndx].Value = MyItems[i].No__R_No;
                        dataGridView1[5, RowIndx].Value = "";
                        dataGridView1[6, RowIndx].Value = MyItems[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, RowIndx].Value = "";
                        dataGridView1[8, RowIndx].Value = MyItems[i].Amount__R_Amt;
                        dataGridView1[9, RowIndx].Value = MyItems[i].TotalAmountRcvd;
                        dataGridView1[10, RowIndx].Value = MyItems[i].AmountPending;
                        dataGridView1.Rows[RowIndx].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        for (int j = 0; j < MyItems[i].ItemDetail.Count; j++)
                        {
                            if (MyItems[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[11, 0].Value.ToString())
                            {
                                dataGridView1[11, RowIndx].Value = MyItems[i].ItemDetail[j].Amt__R_Amt;
                                dataGridView1[1, RowIndx].Value = true;
                            }

                            else if (MyItems[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[12, 0].Value.ToString())
                                dataGridView1[12, RowIndx].Value = MyItems[i].ItemDetail[j].Amt__R_Amt;
                            else if (MyItems[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                                dataGridView1[13, RowIndx].Value = MyItems[i].ItemDetail[j].Amt__R_Amt;
                            else if (MyItems[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                                dataGridView1[14, RowIndx].Value = MyItems[i].ItemDetail[j].Amt__R_Amt;
                        }
                    }
                    if (ObjReceipt.ChqDate__V_ChqDate.ToString() != "")
                    {
                        if (ObjReceipt.ChqDate__V_ChqDate.ToShortDateString() == "01/01/0001")
                        { }
                        else
                        {
                            dtpChqDate.Value = ObjReceipt.ChqDate__V_ChqDate;
                        }
                    }

                    txtchqNo.Text = ObjReceipt.ChqNo__V_ChqNo.ToString();
                    txtBranch.Text = ObjReceipt.Branch__V_Branch;
                    txtDrawnOn.Text = ObjReceipt.DrawnOn__V_DrawnOn;
                }

                GridFlag = "N";

                if (ObjReceipt.BankDate__V_BankDate.ToShortDateString() != "01/01/0001")
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fillAmtTextfromGrid()
        {
            try
            {
                double AmtTxt = 0;
                double AmtTxt1 = 0;
                double AmtTxt2 = 0;

                int RowsCount = dataGridView1.Rows.Count;

                for (int i = 3; i < RowsCount - 1; i++)
                {
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        AmtTxt = AmtTxt + Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                    }
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                    {
                        AmtTxt1 = AmtTxt1 + Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                    }
                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                    {
                        AmtTxt2 = AmtTxt2 + Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                    }
                }
                txtAmt2.Text = AmtTxt.ToString();
                txtAmt3.Text = AmtTxt1.ToString();
                txtAmt4.Text = AmtTxt2.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmAgentCommReceiptNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }

                if (e.KeyChar == (Char)27)
                {
                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmAgentCommReceiptNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                dtpDate.Focus();
                dtpDate.Value = DateTime.Now;

                Clear_Controls();
                dtpDate.Focus();
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjReceiptDL.GetVchNo_ForComm()).ToString();
                }

                dtpChqDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;
                txtPVoucherType.Text = "RC";
                txtVType.Text = "Receipt";

                string DateFlag = "";
                DateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNewGrid", "PrintPreview", "T");
                if (DateFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (alstCustomer.SelId > 0)
                {
                    List<ABM6_reference.referenceM> MyItems = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM obj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    MyItems = obj.Read_Pending_referencesForComm((long)alstCustomer.SelId, "COMR");

                    int Count = MyItems.Count;

                    Set_DataGridView();
                    for (int i = 0; i < Count; i++)
                    {
                        int RowIndx = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(RowIndx, 1);
                        dataGridView1[0, RowIndx].Value = "I";

                        DataGridViewCheckBoxCell SelectAll = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[RowIndx].Cells[1] = SelectAll;
                        dataGridView1[1, RowIndx].Value = false;

                        dataGridView1[2, RowIndx].Value = MyItems[i].Id__R_Id;
                        dataGridView1[3, RowIndx].Value = MyItems[i].Type__R_Type;
                        dataGridView1[4, RowIndx].Value = MyItems[i].No__R_No;
                        dataGridView1[5, RowIndx].Value = "";
                        dataGridView1[6, RowIndx].Value = MyItems[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, RowIndx].Value = "";
                        dataGridView1[8, RowIndx].Value = MyItems[i].Amount__R_Amt;
                        dataGridView1[9, RowIndx].Value = MyItems[i].TotalAmountRcvd;
                        dataGridView1[10, RowIndx].Value = MyItems[i].AmountPending;
                        dataGridView1.Rows[RowIndx].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Set_DataGridView()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("ReceiptNewForComm", ref dataGridView1);

                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";

                if (cmbCashBank.Items.Count > 0)
                {
                    dataGridView1[11, 0].Value = ((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value;
                }
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Set_GridView_Ids()
        {
            try
            {
                dataGridView1.Rows.Add();

                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "Flag";
                dataGridView1[2, 0].Value = "SrNo";
                dataGridView1[3, 0].Value = "InvoiceId";
                dataGridView1[4, 0].Value = "InvoiceNo";
                dataGridView1[5, 0].Value = "Date";
                dataGridView1[6, 0].Value = "InvAmount";
                dataGridView1[7, 0].Value = "RcvdAmount";
                dataGridView1[8, 0].Value = "PendingAmount";
                dataGridView1[9, 0].Value = "AmtType";
                dataGridView1[10, 0].Value = "11111";
                dataGridView1[11, 0].Value = "22222";
                dataGridView1[12, 0].Value = "33333";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_GridView(ref List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                int Count = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();

                for (int i = 1; i <= Count; i++)
                {
                    dataGridView1.Rows.Add();

                    dataGridView1[2, i].Value = i;
                    dataGridView1[3, i].Value = ObjreferenceLst[i - 1].Id__R_Id;
                    dataGridView1[4, i].Value = ObjreferenceLst[i - 1].RefId__R_RefId;
                    dataGridView1[5, i].Value = ObjreferenceLst[i - 1].Date__R_Date;
                    dataGridView1[6, i].Value = ObjreferenceLst[i - 1].Amount__R_Amt;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt2.Text.Length > 0)
                        dataGridView1[12, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString());
                    else
                        dataGridView1[12, 1].Value = 0;

                    TFlag = "T";
                    this.Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt3.Text.Length > 0)
                        dataGridView1[13, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString());
                    else
                        dataGridView1[13, 1].Value = 0;
                    TFlag = "T";
                    this.Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    TFlag = "F";
                    if (txtAmt4.Text.Length > 0)
                        dataGridView1[14, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString());
                    else
                        dataGridView1[14, 1].Value = 0;

                    TFlag = "T";
                    this.Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    blnGridChanged = false;

                    if (txtAmt1.Text.Length > 0)
                        dataGridView1[11, 1].Value = double.Parse(txtAmt1.Text);
                    else
                        dataGridView1[11, 1].Value = 0;
                    this.Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Total_Receipt_Amount()
        {
            try
            {
                double totamt = 0;
                if (txtAmt1.Text.Length > 0)
                {
                    totamt = totamt + Convert.ToDouble(txtAmt1.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    totamt = totamt + Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    totamt = totamt + Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    totamt = totamt + Convert.ToDouble(txtAmt4.Text.ToString());
                }
                txtTotalAmount.Text = totamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = gbWork.Location.X + 360;
                alstAccount2.Y_Axis = gbWork.Location.Y + 80;
                alstAccount2.W_Width = 310;
                alstAccount2.H_Height = 350;

                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());

                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    if (alstAccount2.Items[i].Value == Program.oGlobal.GoodsReturnAcc)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[12, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount3_ShowList()
        {
            try
            {
                alstAccount3.X_Axis = gbWork.Location.X + 360;
                alstAccount3.Y_Axis = gbWork.Location.Y + 100;
                alstAccount3.W_Width = 310;
                alstAccount3.H_Height = 350;

                alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());

                for (int i = 0; i < alstAccount3.Items.Count; i++)
                {
                    if (alstAccount3.Items[i].Value == Program.oGlobal.RateDiffAcc)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[i];
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[13, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount4_ShowList()
        {
            try
            {
                string CAcc = "";
                CAcc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "Group4", "");
                long AccId = long.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptNew", "Account4", "0").ToString());

                alstAccount4.X_Axis = gbWork.Location.X + 360;
                alstAccount4.Y_Axis = gbWork.Location.Y + 125;
                alstAccount4.W_Width = 310;
                alstAccount4.H_Height = 350;

                alstAccount4.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());

                for (int i = 0; i < alstAccount4.Items.Count; i++)
                {
                    if (alstAccount4.Items[i].Value == Program.oGlobal.ReceiptDiscAcc)
                    {
                        alstAccount4.SelectedItem = alstAccount4.Items[i];
                        alstAccount4.SelId = Convert.ToInt32(alstAccount4.Items[i].Value);
                        alstAccount4.SelText = alstAccount4.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[14, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                {
                    DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                    int RCount = dataGridView1.Rows.Count;

                    int ColIndx = oCurrentCell.ColumnIndex;
                    int RwIdx = oCurrentCell.RowIndex;

                    if (RwIdx == 0 || RwIdx == 1 || RwIdx == 2 || RwIdx == RCount - 1)
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }

                    if (ColIndx <= 10 || ColIndx == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref dataGridView1);


                    if (TFlag == "T")
                    {
                        if (GridFlag == "N")
                        {
                            this.fillAmtTextfromGrid();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt1.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtAmt2.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt3.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt4.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    int rcptnumber = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "RC-" + ObjReceiptDL.GetVoucherNumber(rcptnumber, dtpDate.Value);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbCashBank.Items.Count > 0)
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        dataGridView1[11, 0].Value = ((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value;
                    }

                    string CashAcc = ((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString();

                    if (Program.oGlobal.cashAcc.ToString() == CashAcc)
                    {
                        GrpBank.Visible = false;
                    }
                    else
                    {
                        GrpBank.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPVoucherType_TextChanged(object sender, EventArgs e)
        {

        }

        private void frmAgentCommReceiptNew_FormClosing(object sender, FormClosingEventArgs e)
        { 
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmAgentCommReceiptNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZCommreceiptNew = new frmAgentCommReceiptNew();
        }

        private void txtchqNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem MyItem;
                ABM_6.MDI.frmList obf = new ABM_6.MDI.frmList();
                obf.strKeyCode = "Drawn On";
                obf.intKeyNo = 14;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obf.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oLstkeyword = new List<ABM6_Item.Keyword>();

                oLstkeyword = Program.ObjKeywordDL.FillList(14);

                List<Weldano.AmisysItem> ALstkeyword = new List<Weldano.AmisysItem>();

                for (int i = 0; i < oLstkeyword.Count; i++)
                {
                    ALstkeyword.Add(new Weldano.AmisysItem(oLstkeyword[i].KeyValue__Z_KeyValue, oLstkeyword[i].GrpNo__Z_GrpNo));
                }

                obf.Myitems = ALstkeyword;
                obf.X_Axis = txtDrawnOn.Location.X + 390;
                obf.Y_Axis = txtDrawnOn.Location.Y + 272;
                obf.W_Width = 250;
                obf.H_Height = 300;

                obf.ShowDialog();

                MyItem = obf.SelItem;
                txtDrawnOn.Text = MyItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem MyItem;
                ABM_6.MDI.frmList obf = new ABM_6.MDI.frmList();
                obf.strKeyCode = "Branch";
                obf.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obf.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> oLstkeyword = new List<ABM6_Item.Keyword>();

                oLstkeyword = Program.ObjKeywordDL.FillList(13);

                List<Weldano.AmisysItem> ALstkeyword = new List<Weldano.AmisysItem>();

                for (int i = 0; i < oLstkeyword.Count; i++)
                {
                    ALstkeyword.Add(new Weldano.AmisysItem(oLstkeyword[i].KeyValue__Z_KeyValue, oLstkeyword[i].GrpNo__Z_GrpNo));
                }

                obf.Myitems = ALstkeyword;
                obf.X_Axis = txtBranch.Location.X + 390;
                obf.Y_Axis = txtBranch.Location.Y + 272;
                obf.W_Width = 250;
                obf.H_Height = 300;

                obf.ShowDialog();

                MyItem = obf.SelItem;
                txtBranch.Text = MyItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string EditFlag = "F";

                if (e.RowIndex > 2 && dataGridView1.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;

                        double PvAmt = 0, PvAmtPend = 0, InvAmt = 0, CurrPend = 0;

                        if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "")
                        {
                            PvAmt = double.Parse(dataGridView1[11, 1].Value.ToString());
                        }

                        if (dataGridView1[11, 2].Value != null && dataGridView1[11, 2].Value.ToString() != "")
                        {
                            PvAmtPend = double.Parse(dataGridView1[11, 2].Value.ToString());
                        }

                        if (dataGridView1[20, e.RowIndex].Value != null && dataGridView1[20, e.RowIndex].Value.ToString() != "")
                        {
                            InvAmt = double.Parse(dataGridView1[20, e.RowIndex].Value.ToString());
                        }

                        if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            CurrPend = double.Parse(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                        }

                        if (CurrPend > PvAmt)
                        {
                            blnGridChanged = false;
                            dataGridView1[11, e.RowIndex].Value = "0";
                            dataGridView1[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            dataGridView1_CellValueChanged(sender, e);
                            return;
                        }

                        if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (PvAmtPend == 0)
                            {
                                return;
                            }
                            dataGridView1[1, e.RowIndex].Value = true;
                            EditFlag = "T";
                        }
                        else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (PvAmtPend == 0)
                            {
                                return;
                            }
                            dataGridView1[1, e.RowIndex].Value = true;
                            EditFlag = "T";
                        }
                        else
                        {
                            if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                            {
                                dataGridView1[1, e.RowIndex].Value = false;
                                EditFlag = "F";
                            }
                            else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == true)
                            {
                                dataGridView1[1, e.RowIndex].Value = false;
                                EditFlag = "F";
                            }
                        }

                        if (EditFlag == "T")
                        {
                            if (PvAmtPend >= InvAmt)
                            {
                                dataGridView1[11, e.RowIndex].Value = InvAmt.ToString();
                            }
                            else
                            {
                                dataGridView1[11, e.RowIndex].Value = PvAmtPend.ToString();
                            }
                        }
                        else
                        {
                            dataGridView1[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt1_Leave(object sender, EventArgs e)
        {
            try
            {
                checkamont_InGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    Object objType = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (objType == null)
                    {
                        e.ThrowException = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
