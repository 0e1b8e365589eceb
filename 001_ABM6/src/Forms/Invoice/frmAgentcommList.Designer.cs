using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace ABM_6.Forms.Invoice
{
    public class frmAgentcommList : Form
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgentcommList));
            this.label6 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cmbItemGrp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.cmbTDS = new System.Windows.Forms.ComboBox();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.IndianRed;
            this.label6.Location = new System.Drawing.Point(97, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.button1);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ChkWithAddress.Location = new System.Drawing.Point(3, 5);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.ChkWithAddress.TabIndex = 167;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(347, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(45, 24);
            this.button1.TabIndex = 16;
            this.button1.Text = "&Print";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(838, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 24);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(226, 5);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(115, 23);
            this.cmbPrintList.TabIndex = 10;
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(795, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(44, 24);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(900, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(118, 5);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(395, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(45, 24);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(754, 41);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(148, 23);
            this.cmbPaidType.TabIndex = 17;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(903, 16);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(85, 25);
            this.btnFilter.TabIndex = 18;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItemGrp.ForeColor = System.Drawing.Color.Blue;
            this.cmbItemGrp.FormattingEnabled = true;
            this.cmbItemGrp.Location = new System.Drawing.Point(90, 7);
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.Size = new System.Drawing.Size(18, 23);
            this.cmbItemGrp.TabIndex = 3;
            this.cmbItemGrp.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Group Name:";
            this.label1.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbItemGrp);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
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
            this.lblHeader.Text = "AGENT COMM  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox2);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(3, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.alstFilter);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.amPeriod);
            this.groupBox2.Controls.Add(this.CmbUser);
            this.groupBox2.Controls.Add(this.btnFilter);
            this.groupBox2.Controls.Add(this.cmbTDS);
            this.groupBox2.Controls.Add(this.txtAmountFrom);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.txtInvoiceNo);
            this.groupBox2.Controls.Add(this.txtCity);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.txtAmountTo);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbPaidType);
            this.groupBox2.Location = new System.Drawing.Point(4, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1002, 67);
            this.groupBox2.TabIndex = 180;
            this.groupBox2.TabStop = false;
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(420, 16);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(275, 22);
            this.alstFilter.TabIndex = 3;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(9, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(604, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "&6";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new System.Drawing.Point(26, 14);
            this.amPeriod.Month = "3";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(623, 41);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(72, 23);
            this.CmbUser.TabIndex = 15;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // cmbTDS
            // 
            this.cmbTDS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTDS.FormattingEnabled = true;
            this.cmbTDS.Location = new System.Drawing.Point(235, 41);
            this.cmbTDS.Name = "cmbTDS";
            this.cmbTDS.Size = new System.Drawing.Size(118, 23);
            this.cmbTDS.TabIndex = 9;
            this.cmbTDS.SelectedIndexChanged += new System.EventHandler(this.cmbTDS_SelectedIndexChanged);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(421, 42);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(69, 21);
            this.txtAmountFrom.TabIndex = 11;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Purple;
            this.label27.Location = new System.Drawing.Point(185, 46);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(51, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "&4 TDS :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(81, 42);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(101, 21);
            this.txtInvoiceNo.TabIndex = 7;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(754, 17);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(148, 21);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(359, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "&5 From :";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(701, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "&2 City :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(530, 42);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(69, 21);
            this.txtAmountTo.TabIndex = 13;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(701, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "&7 Bill : ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(495, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "To :";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(359, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 15);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1 Agent";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(9, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "&3 Entry No:";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.txtFilter);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.cmbsales);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(4, 76);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 479);
            this.gbWork1.TabIndex = 185;
            this.gbWork1.TabStop = false;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(24, 97);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(110, 21);
            this.txtFilter.TabIndex = 26;
            this.txtFilter.Visible = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(4, 35);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(994, 438);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(178, 10);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(144, 23);
            this.cmbsales.TabIndex = 9;
            this.cmbsales.Visible = false;
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(936, 13);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 14;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(97, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "&4 Comm A/c :";
            this.label7.Visible = false;
            // 
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Location = new System.Drawing.Point(96, 210);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new System.Drawing.Size(141, 33);
            this.cmbSearch.TabIndex = 28;
            this.cmbSearch.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.cmbSearch);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.label7);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // frmAgentcommList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmAgentcommList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmInvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmAgentcommList_Load);
            this.Activated += new System.EventHandler(this.frmAgentcommList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAgentcommList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAgentcommList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #region PrivateMemberVariables
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        #endregion
        private ComboBox cmbSearch;
        private Label label3;
        private TextBox txtInvoiceNo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbPaidType;
        private ComboBox cmbsales;
        private Label label7;
        private CheckBox chkSelectAll;
        private Label label10;
        private Label label2;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label12;
        private TextBox txtCity;
        private Label label14;
        private ComboBox cmbPrintList;
        private Button btnPrint;
        private CheckBox chkPrintPreview;
        private ComboBox cmbTDS;
        private Label label27;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private Label label4;
        private ComboBox CmbUser;
        public int intRow = -1;
        public long InvoiceId;
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private GroupBox gbWork1;
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private string LogMessage;
        public string FilterFlag = "F";
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        DataTable dt;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ObbeNix.ObbeNixGrid alstFilter;
        private Button button1;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox2;
        #region WindowMethods
        public frmAgentcommList()
        {
            InitializeComponent();
        }
        #endregion

        public void fill_comboTDS()
        {

            try
            {


                //Fill ComboBox
                cmbTDS.Items.Clear();

                string strgrps = "0";
                strgrps = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> lstAccounts = new List<ABM6_Account.Account>();
                lstAccounts = Program.ObjAccountDL.ReadAllAccountByGroupNo(strgrps, "", "", "");
                cmbTDS.Items.Add(new Weldano.AmisysItem("---ALL---", 0, "", 0));


                if (lstAccounts.Count > 0)
                {
                    for (int i = 0; i < lstAccounts.Count; i++)
                    {
                        cmbTDS.Items.Add(new Weldano.AmisysItem(lstAccounts[i].Name__AM_AccName.ToString(), lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                }
                cmbTDS.Text = cmbTDS.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region FormEvents


        private void frmAgentcommList_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales()
        {

            try
            {
                //Fill ComboBox
                cmbsales.Items.Clear();

                Int64 strgrps = Program.oGlobal.CommissionAcc;
                string name = Program.ObjAccountDL.GetName(strgrps);
                cmbsales.Items.Add(new Weldano.AmisysItem(name, strgrps));
                cmbsales.Text = cmbsales.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmAgentcommList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else if (FilterFlag != "T")
                {
                    Weldano.AmiTheme2016.ApplyTheme(this);
                    FilterFlag = "F";
                    AddColumns();

                    this.AcceptButton = btnFilter;
                    cmbSearch.Height = 21;

                    this.CancelButton = btnCancel;


                    string strp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommList", "Period", "D");

                    int pdays = System.Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommList", "PeriodDays", "7"));
                    if (strp == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strm = System.DateTime.Now.Month.ToString();
                        string stry = System.DateTime.Now.Year.ToString();
                        int dday = System.DateTime.Now.Day;
                        string strdate;
                        if (dday > pdays)
                        {
                            strdate = (dday - pdays).ToString() + "/" + strm + "/" + stry;
                        }
                        else
                        {
                            strdate = "01/" + strm + "/" + stry;
                        }

                        amPeriod.FromDate = DateTime.ParseExact(strdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;

                    }
                    Fill_ComboPrint();

                    Fill_ComboUser();
                    With_Address_CheckBox();

                    Fill_PrintPreview_CheckBox();
                    fill_comboTDS();
                    fill_comboSales();
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    Fill_InviceGridView();
                    FilterFlag = "T";
                }



                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(this.button1_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        public void Fill_InviceGridView()
        {
            try
            {
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;

                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string strInvoiceNo;

                System.DateTime SDate = amPeriod.FromDate;

                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;

                System.DateTime EDate = amPeriod.ToDate;

                strEDate = EDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = EDate;

                string startNum = "0", endNum = "0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strno = txtInvoiceNo.Text.ToString();
                    if (strno.Contains("-"))
                    {
                        int l = strno.Length;
                        int i = strno.IndexOf("-");
                        if (i > 0) startNum = strno.Substring(0, i);
                        if (l != i + 1) endNum = strno.Substring(i + 1);

                        string tempnum = "";
                        if (Int64.Parse(startNum) > Int32.Parse(endNum))
                        {

                            tempnum = startNum;
                            startNum = endNum;
                            endNum = tempnum;
                        }


                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(startNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(endNum));
                    }
                    else
                    {
                        startNum = txtInvoiceNo.Text;
                        endNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(startNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(endNum));
                    }

                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                ObjInvoiceFilter.CustId = (long)alstFilter.SelId;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }



                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

              
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());



                if (cmbPaidType.Text == "Paid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnPaid Bills" || cmbPaidType.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                ObjInvoiceFilter.TDSAccId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                chkSelectAll.Checked = false;

                FillGV(ObjInvoiceFilter);  //Fill Invoice GridView
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {


                //Add Column
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBAgentCommList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region buttonClicks

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {

                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                bool val = false;

                //check bill which/entry where payment voucher is done
                val = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm(GvId);
                if (val == true)
                {
                    DialogResult r = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.No)
                    {
                        return;
                    }
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();


                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);

                frmAgentcommNew objInvoice = new frmAgentcommNew();

                objInvoice.SaveFlag = "Edit";
                objInvoice.Flag = "N";
                objInvoice.ItemId = Convert.ToInt64(GvId.ToString());
                objInvoice.GvId = Convert.ToInt64(GvId.ToString());
                objInvoice.GvEditId = Convert.ToInt64(GvId.ToString());
                objInvoice.MdiParent = this.MdiParent;
                objInvoice.Show();


                objInvoice.Fill_ControlsWithData(GvId);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                if (cmbsales.Text != null && cmbsales.Text.ToString() != "")
                {
                    if (((Weldano.AmisysItem)cmbsales.SelectedItem).Value == 0)
                    {
                        return;
                    }
                }
                if (cmbsales.Text == null)
                {
                    return;
                }
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_AgentCommList_DataTable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_Color_CalculateTotal()
        {
            try
            {
                int inti;

                for (inti = 0; inti < dataGridView1.Rows.Count - 1; inti++)
                {
                    if (dataGridView1.Rows.Count - 1 != inti)
                    {

                        if (Convert.ToDouble(dataGridView1["PendingAmt", inti].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[inti].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (Convert.ToDouble(dataGridView1["PendingAmt", inti].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", inti].Value))
                        {
                            dataGridView1.Rows[inti].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1.Rows[inti].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                    }
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }


                if (dt.Compute("Sum(IM_TotalAmt01)", "") != null && dt.Compute("Sum(IM_TotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_TotalAmt01", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_TotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_Charges05Amt)", "") != null && dt.Compute("Sum(IM_Charges05Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Charges05Amt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_Charges05Amt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] drow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice_ForAgentComm(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);


                DataRow[] drow = dt.Select("IM_Id='" + GvId + "'");
                int GVRowIndex = dt.Rows.IndexOf(drow[0]);

                dt.Rows.RemoveAt(GVRowIndex);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {

                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                bool val = false;

                //check bill which/entry where payment voucher is done
                val = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm(GvId);
                if (val == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");

                        break;
                }
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region controlEvents
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboUser()
        {
            try
            {
                //Fill ComboBox UserName

                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {

                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {

                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 493;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmAgentcommList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                MDI.frmList objSelList = new MDI.frmList();
                objSelList.strKeyCode = "City";
                objSelList.Text = "City";
                objSelList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objSelList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();

                lstKeyword = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> lstKeywordValue = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstKeywordValue.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }



                objSelList.Myitems = lstKeywordValue;
                objSelList.X_Axis = this.gbWork.Location.X + 700;
                objSelList.Y_Axis = this.gbWork.Location.Y - 30;
                objSelList.W_Width = 300;
                objSelList.H_Height = 350;
                objSelList.ShowDialog();
                SelItem = objSelList.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string skey;
                skey = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "PrintPreview", "T");
                if (skey == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (skey == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("AgentCommList");
                cmbPrintList.Items.Add("AgentCommListDetails");
                cmbPrintList.Items.Add("TDS List");
                cmbPrintList.Items.Add("TDS Summary AccWise");
                cmbPrintList.Items.Add("TDS ListNew");
                cmbPrintList.Items.Add("TDS List AccWise");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void With_Address_CheckBox()
        {
            try
            {
                string skey;

                skey = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "WithAddress", "T");
                if (skey.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (skey.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int cn = 0; cn < count; cn++)
                {
                    this.dataGridView1[0, cn].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {

                int count = dataGridView1.Rows.Count;
                string strids = "";
                string spath = "";
                List<Int64> Array1 = new List<Int64>();
                DataGridViewRow ObjrRow = new DataGridViewRow();
                ObjrRow = dataGridView1.CurrentRow;
                intRow = ObjrRow.Index;
                int cnt;
                for (cnt = 0; cnt < count; cnt++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                    {
                        if (dataGridView1.Rows[cnt].Visible == true)
                        {
                            Array1.Add(Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString()));
                        }
                    }
                }
                int total = Array1.Count;
                if (total == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int result;

                result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';
                strids = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strids.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew objfrm = new frmInvoiceMultiTypeNew();
                        objfrm.SectionName = "AgentCommList";

                        objfrm.ShowDialog();

                        itemType = objfrm.item;


                        ReportNameInvoice = objfrm.ReportNameInvoice;

                        if (itemType.Length == 0)
                        {

                            return;
                        }


                    }
                    else
                    {

                    }


                }
                else
                {
                    Originaldup = "Original";

                }
                for (cnt = 0; cnt < total; cnt++)
                {
                    string path = "";
                    Int64 ids = Int64.Parse(Array1[cnt].ToString());
                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {


                        for (int i = 0; i < itemType.Length; i++)
                        {

                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoiceAgent_ToRptInvoice(ids, Originaldup, path, PrintFlag, WithAddress);
                        }
                    }


                }
                ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer();



                string flag;
                if (total != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        flag = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {

                        objReport.ReportName = "Transport.rpt";
                        flag = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objReport.ReportName = "ChallanNew.rpt";
                        flag = "ChallanNew.rpt";
                    }
                    else
                    {

                        objReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        flag = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objReport.ReportPath = Program.oGlobal.RptPath;


                    objReport.ParameterFieldCount = 3;
                    String[] item = new String[10];
                    item[0] = Program.oGlobal.MacId.ToString();



                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(flag, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        objReport.item[0] = Program.oGlobal.MacId.ToString();
                        objReport.Show();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btntds_Click(object sender, EventArgs e)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string spath = "";
                DataGridViewRow ObjrRow = new DataGridViewRow();
                ObjrRow = dataGridView1.CurrentRow;
                intRow = ObjrRow.Index;
                string path = "";
                int result = 0;
                path = Get_Selected_Invoices(ref result);


                if (result < 1)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    chkSelectAll.Focus();
                    return;
                }


                result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char WithAddress = 'T';

                if (ChkWithAddress.Checked)
                {
                    WithAddress = 'Y';
                }
                else
                {
                    WithAddress = 'N';
                }
                result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceTdS(path, WithAddress, cmbTDS.Text.ToString());



                ABM_6.Reports.Master.rptViewerCustomer objReport = new ABM_6.Reports.Master.rptViewerCustomer();

                objReport.ReportName = "TDSList.rpt";
                spath = "TDSList.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;

                objReport.ParameterFieldCount = 3;
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(spath, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();

                }

                chkSelectAll.Checked = false;
                int count2 = dataGridView1.Rows.Count;
                for (int cn = 0; cn < count2; cn++)
                {
                    this.dataGridView1[0, cn].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Print_AgentCommDetail()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string strids = "";

                List<Int64> Array1 = new List<Int64>();
                DataGridViewRow ObjRow = new DataGridViewRow();
                ObjRow = dataGridView1.CurrentRow;
                intRow = ObjRow.Index;
                string path = "";

                int strcnt = 0;
                path = Get_Selected_Invoices(ref strcnt);
                if (strcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                int result1;

                result1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_AgentDetail(path);

                ABM_6.Reports.Master.rptViewerCustomer objReport1 = new ABM_6.Reports.Master.rptViewerCustomer();

                objReport1.ReportName = "AgentCommListDetail.rpt";
                strids = "AgentCommListDetail.rpt";
                objReport1.ReportPath = Program.oGlobal.RptPath;

                objReport1.ParameterFieldCount = 3;
                String[] item1 = new String[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strids, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport1.item[0] = Program.oGlobal.MacId.ToString();
                    objReport1.Show();

                }

                int count2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int cn = 0; cn < count2; cn++)
                {
                    this.dataGridView1[0, cn].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow ObjRow = new DataGridViewRow();
                ObjRow = dataGridView1.CurrentRow;
                intRow = ObjRow.Index;
                string flag = cmbPrintList.Text.ToString();
                if (flag == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (flag == "InvoiceNew")
                {
                    Print_AgentComm();

                }

                else if (flag == "AgentCommList")
                {

                    Print_InvoiceList();

                }
                else if (flag == "AgentCommListDetails")
                {
                    Print_AgentCommDetail();

                }

                else if (flag == "TDS List")
                {
                    btntds_Click(sender, e);

                }
                else
                {
                    Print_TdsList();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_InvoiceList()
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string strids = "";

                List<Int64> Array1 = new List<Int64>();
                DataGridViewRow ObjRow = new DataGridViewRow();
                ObjRow = dataGridView1.CurrentRow;
                intRow = ObjRow.Index;
                string path = "";

                int strcnt = 0;
                path = Get_Selected_Invoices(ref strcnt);
                if (strcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                int result1;

                result1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(path);

                ABM_6.Reports.Master.rptViewerCustomer objReport1 = new ABM_6.Reports.Master.rptViewerCustomer();

                objReport1.ReportName = "AgentCommList.rpt";
                strids = "AgentCommList.rpt";
                objReport1.ReportPath = Program.oGlobal.RptPath;

                objReport1.ParameterFieldCount = 3;
                String[] item1 = new String[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strids, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked)
                {
                    objReport1.item[0] = Program.oGlobal.MacId.ToString();
                    objReport1.Show();

                }

                int count2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int cn = 0; cn < count2; cn++)
                {
                    this.dataGridView1[0, cn].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string retval = "";
                intSelRecs = 0;
                for (int cnt = 0; cnt < count; cnt++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                    {
                        Int64 amt = 0;
                        if (dataGridView1.Rows[cnt].Visible == true)
                        {
                            amt = Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString());
                            retval = retval + amt.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    retval = retval.Substring(0, retval.Length - 1);
                }
                else
                {
                    retval = "";
                }

                return retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int count;
                if (chkSelectAll.Checked == true)
                {
                    count = dataGridView1.Rows.Count;
                    for (int cn = 0; cn < count - 1; cn++)
                    {
                        this.dataGridView1[0, cn].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    count = dataGridView1.Rows.Count;
                    for (int cn = 0; cn < count - 1; cn++)
                    {
                        this.dataGridView1[0, cn].Value = 0;

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv1;
                    dv1 = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {


            string strids = cmbPrintList.Text.ToString();
            if (Program.OSFlag == "XP")
            {
                btnPrint_Click(sender, e);
            }
            else
            {
                if (strids == "Invoice")
                {
                    Print_AgentComm();
                }
                else if (strids == "InvoiceNew")
                {
                    Print_AgentComm();
                }

                else if (strids == "AgentCommList")
                {

                    Print_AgentCommList();
                }
                else if (strids == "AgentCommListDetails")
                {
                    Print_AgentCommList();
                }

                else if (strids == "TDS List")
                {
                    btntds_Click(sender, e);
                }
                else
                {
                    Print_TdsList();
                }
            }

        }
        public void Print_TdsList()
        {

            try
            {
                System.DateTime SDate = amPeriod.FromDate;
                System.DateTime EDate = amPeriod.ToDate;

                int count = dataGridView1.Rows.Count - 1;
                int val = 0;
                Int64[] array = new Int64[count];
                List<Int64> array1 = new List<Int64>();
                string retval = "";

                for (int cnt = 0; cnt < (dataGridView1.Rows.Count); cnt++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                    {
                        Int64 amt = 0;
                        if (dataGridView1.Rows[cnt].Visible == true)
                        {
                            amt = Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString());
                            array[val] = amt;
                            retval = retval + amt.ToString() + ",";
                            val++;
                        }

                    }
                }
                if (val <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                retval = retval.Substring(0, retval.Length - 1);
                string WithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }

                string pHeader;
                string ctrlHeader;
                pHeader = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                ctrlHeader = "List Of Commission Party";

                string spath = "";
                if (cmbPrintList.Text == "TDS ListNew")
                {
                    spath = "TDSListA1.Rpt";
                }
                else if (cmbPrintList.Text == "TDS List AccWise")
                {
                    spath = "TDSListAccWiseA.Rpt";
                }
                else if (cmbPrintList.Text == "TDS Summary AccWise")
                {
                    spath = "rptTDSListSummary.Rpt";
                }

                ABM_6.Reports.Master.rptViewer ObjReport = new ABM_6.Reports.Master.rptViewer();

                ObjReport.ReportName = spath;
                ObjReport.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                lst.Add(new Weldano.AmisysItem("Header", 0, pHeader, 0));
                lst.Add(new Weldano.AmisysItem("SubHeader", 0, ctrlHeader, 0));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, retval, 0));


                ObjReport.ParameterList = lst;

                ObjReport.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Print_AgentComm()
        {
            int count = dataGridView1.Rows.Count - 1;
            int val = 0;
            string sids;
            string strids1 = "";
            Int64[] array = new Int64[count];
            List<Int64> array1 = new List<Int64>();
            string retval = "";
            for (int cnt = 0; cnt < (count); cnt++)
            {
                Int64 amt = 0;

                if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                {
                    amt = Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString());
                    array[val] = amt;
                    retval = retval + amt.ToString() + ",";
                    val++;
                }

            }
            if (val == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            retval = retval.Substring(0, retval.Length - 1);


            sids = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew objfrm = new frmInvoiceMultiTypeNew();
            objfrm.SectionName = "AgentCommList";

            objfrm.ShowDialog();

            itemType = objfrm.item;
            strids1 = objfrm.Ids;
            ReportNameInvoice = objfrm.ReportNameInvoice;

            if (itemType.Length == 0)
            {


                return;
            }
            int length = itemType.Length;
            long[] ids = new long[length];
            ids = objfrm.itemid;

            string WithAddress = "N";
            if (ChkWithAddress.Checked)
            {
                WithAddress = "Y";
            }
            else
            {
                WithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();
            objReport.ReportName = "rptAgentInvoiceDReport.rpt";
            string spath = "rptAgentInvoiceDReport.rpt";
            if (ReportNameInvoice.Length > 1)
            {
                spath = "rptAgentInvoiceDReport.rpt";
            }

            if (spath == objReport.ReportName)
            {
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    objReport.DirectPrint = "T";
                }
                string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, retval, 0));
                lst.Add(new Weldano.AmisysItem("strIds2", 0, strids1, 0));
                lst.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                objReport.ParameterList = lst;

                objReport.Show();
            }
            else
            {
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    objReport.DirectPrint = "T";
                }
                string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, retval, 0));
                lst.Add(new Weldano.AmisysItem("strIds2", 0, strids1, 0));
                lst.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                objReport.ParameterList = lst;
                objReport.Show();

                objReport = new ABM_6.Reports.Master.rptViewer();
                objReport.ReportName = "rptAgentInvoiceDReport.rpt";
                objReport.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    objReport.DirectPrint = "T";
                }
                MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AgentCommList", "MaxCounter1", "20");
                lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, retval, 0));
                lst.Add(new Weldano.AmisysItem("strIds2", 0, strids1, 0));
                lst.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                objReport.ParameterList = lst;
                objReport.Show();
            }

        }


        public void Print_AgentCommList()
        {
            try
            {
                System.DateTime SDate = amPeriod.FromDate;
                System.DateTime EDate = amPeriod.ToDate;

                int count = dataGridView1.Rows.Count - 1;
                int val = 0;
                Int64[] array = new Int64[count];
                List<Int64> array1 = new List<Int64>();
                string retval = "";

                for (int cnt = 0; cnt < (dataGridView1.Rows.Count); cnt++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                    {
                        Int64 amt = 0;
                        if (dataGridView1.Rows[cnt].Visible == true)
                        {
                            amt = Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString());
                            array[val] = amt;
                            retval = retval + amt.ToString() + ",";
                            val++;
                        }

                    }
                }
                if (val <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                retval = retval.Substring(0, retval.Length - 1);
                string WithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }

                string pHeader;
                string ctrlHeader;
                pHeader = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                ctrlHeader = cmbTDS.Text.ToString();

                string spath = "";
                if (cmbPrintList.Text == "AgentCommList")
                {
                    spath = "AgentCommList1.Rpt";

                }
                else
                {
                    spath = "AgentCommListDetailNew.Rpt";
                }


                ABM_6.Reports.Master.rptViewer ObjReport = new ABM_6.Reports.Master.rptViewer();

                ObjReport.ReportName = spath;
                ObjReport.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                lst.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                lst.Add(new Weldano.AmisysItem("strIds1", 0, retval, 0));

                ObjReport.ParameterList = lst;

                ObjReport.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmAgentcommList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZAgentCommList = new frmAgentcommList();
        }

        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int count = dataGridView1.Rows.Count;


                intSelRecs = 0;
                for (int cnt = 0; cnt < count - 1; cnt++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value)) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_ID", cnt].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = cnt;
                        if (intSelRecs > 1) return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCell = dataGridView1.CurrentCell;
            var rowcount = dataGridView1.Rows.Count;

            if ((oCell.ColumnIndex != 0) || (oCell.RowIndex == (rowcount - 1)))
                dataGridView1.ReadOnly = true;
            else
                dataGridView1.ReadOnly = false;

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
    }
}
