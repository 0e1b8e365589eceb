/*
 * Lists sales-return invoices in a grid, filtered by period, invoice number or number range,
 * customer, agent, haste, LR number, amount range, transport, cash/credit, city and user, and
 * starts editing, deleting and several printed reports for the checked rows. Every refill goes
 * through Fill_InviceGridView, which copies the controls into the shared ObjInvoiceFilter; FillGV
 * then loads the shared dt table and Set_Color_CalculateTotal colours the rows and writes totals
 * into the grid's extra last row. Activated either rebuilds the whole filter area and grid or,
 * when GvId and intRow are still set by an earlier action, only refills the grid. The print paths
 * clear and refill a report staging table through Program.ObjInvoiceDL, then print directly or
 * open a viewer depending on the Preview box. FilterFlag stops combo change handlers from
 * refilling the grid while Activated is still setting up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Invoice;
using ABM_6.MDI;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ObbeNix;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.Shared;
using DataTable = System.Data.DataTable;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Reflection;
namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The form keeps its state in public fields (GvId, intRow, FilterFlag, itemType,
    /// ReportNameInvoice) that several handlers read and overwrite, so a call's outcome often
    /// depends on which handler ran before it.
    /// </summary>
    public class frmSalesReturnList : Form
    {
        /// <summary>
        /// Disposes the designer container only when disposing is true and the container exists,
        /// then lets the base Form release its own handles and child controls.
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
        /// Designer layout: several footer buttons are hidden and stacked at the same spot, and
        /// btnPackingSlip is wired to button1_Click. KeyPreview is true so the form's KeyPress sees
        /// Enter typed in child controls. cmbCashCredit raises cmbSales_SelectedIndexChanged. The
        /// amPeriod dates set here are replaced in Activated. AllowUserToAddRows is false here, but
        /// AddColumns later turns it on, and that extra row becomes the totals row.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSalesReturnList));
            this.label6 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.cmbSearch = new System.Windows.Forms.ComboBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.label6.Size = new System.Drawing.Size(119, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnDueList);
            this.pnlFooter.Controls.Add(this.btnChalln);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.btnAgenDuelist);
            this.pnlFooter.Controls.Add(this.chkwithRate);
            this.pnlFooter.Controls.Add(this.btnPackingSlip);
            this.pnlFooter.Controls.Add(this.btnInvoiceNew);
            this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnsalesRegister);
            this.pnlFooter.Controls.Add(this.btnTransport);
            this.pnlFooter.Controls.Add(this.btnInvoiceList);
            this.pnlFooter.Controls.Add(this.btnInvoiceList1);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = System.Drawing.Color.Purple;
            this.btnDueList.Location = new System.Drawing.Point(100, 28);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new System.Drawing.Size(70, 24);
            this.btnDueList.TabIndex = 30;
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            // 
            // btnChalln
            // 
            this.btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChalln.ForeColor = System.Drawing.Color.Purple;
            this.btnChalln.Location = new System.Drawing.Point(100, 28);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Size = new System.Drawing.Size(70, 24);
            this.btnChalln.TabIndex = 33;
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.UseVisualStyleBackColor = true;
            this.btnChalln.Visible = false;
            this.btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ChkWithAddress.Location = new System.Drawing.Point(3, 3);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.ChkWithAddress.TabIndex = 166;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            this.btnAgenDuelist.Location = new System.Drawing.Point(100, 28);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Size = new System.Drawing.Size(70, 24);
            this.btnAgenDuelist.TabIndex = 31;
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.UseVisualStyleBackColor = true;
            this.btnAgenDuelist.Visible = false;
            this.btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
            // 
            // chkwithRate
            // 
            this.chkwithRate.AutoSize = true;
            this.chkwithRate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkwithRate.Location = new System.Drawing.Point(197, 3);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Size = new System.Drawing.Size(86, 21);
            this.chkwithRate.TabIndex = 32;
            this.chkwithRate.Text = "With Rate";
            this.chkwithRate.UseVisualStyleBackColor = true;
            this.chkwithRate.Visible = false;
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
            this.btnPackingSlip.Location = new System.Drawing.Point(100, 28);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Size = new System.Drawing.Size(70, 24);
            this.btnPackingSlip.TabIndex = 1;
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.UseVisualStyleBackColor = true;
            this.btnPackingSlip.Visible = false;
            this.btnPackingSlip.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceNew.Location = new System.Drawing.Point(411, 69);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Size = new System.Drawing.Size(146, 27);
            this.btnInvoiceNew.TabIndex = 34;
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.UseVisualStyleBackColor = true;
            this.btnInvoiceNew.Visible = false;
            this.btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
            this.btnUpdateLRNo.Location = new System.Drawing.Point(100, 28);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new System.Drawing.Size(70, 24);
            this.btnUpdateLRNo.TabIndex = 4;
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Visible = false;
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(482, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(70, 24);
            this.btnPrintNew.TabIndex = 165;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
            this.btnsalesRegister.Location = new System.Drawing.Point(100, 28);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Size = new System.Drawing.Size(70, 24);
            this.btnsalesRegister.TabIndex = 2;
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.UseVisualStyleBackColor = true;
            this.btnsalesRegister.Visible = false;
            this.btnsalesRegister.Click += new System.EventHandler(this.btnsalesRegister_Click);
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(463, 60);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(94, 27);
            this.btnTransport.TabIndex = 2;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            this.btnTransport.Click += new System.EventHandler(this.btnTransport_Click);
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList.Location = new System.Drawing.Point(559, 60);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Size = new System.Drawing.Size(105, 27);
            this.btnInvoiceList.TabIndex = 3;
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.UseVisualStyleBackColor = true;
            this.btnInvoiceList.Visible = false;
            this.btnInvoiceList.Click += new System.EventHandler(this.btnInvoiceList_Click);
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList1.Location = new System.Drawing.Point(556, 60);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Size = new System.Drawing.Size(103, 27);
            this.btnInvoiceList1.TabIndex = 27;
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.UseVisualStyleBackColor = true;
            this.btnInvoiceList1.Visible = false;
            this.btnInvoiceList1.Click += new System.EventHandler(this.btnInvoiceList1_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(828, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(758, 10);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 24);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(292, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(184, 21);
            this.cmbPrintList.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(898, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(116, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(73, 21);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(930, 12);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(62, 23);
            this.btnFilter.TabIndex = 23;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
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
            this.lblHeader.Text = "SALES RETURN  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.alstHaste);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(999, 68);
            this.groupBox1.TabIndex = 180;
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(520, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 17);
            this.label2.TabIndex = 16;
            this.label2.Text = "Haste";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(3, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "&0";
            // 
            // alstHaste
            // 
            this.alstHaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstHaste.Location = new System.Drawing.Point(565, 37);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.SelId = ((int)(0));
            this.alstHaste.SelText = "";
            this.alstHaste.SelText2 = "";
            this.alstHaste.ShowDefault = false;
            this.alstHaste.Size = new System.Drawing.Size(114, 27);
            this.alstHaste.TabIndex = 17;
            this.alstHaste.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstHaste_SelIndexChanged);
            this.alstHaste.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstHaste_ShowList);
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(406, 35);
            this.alstAgent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = ((int)(0));
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(111, 28);
            this.alstAgent.TabIndex = 15;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtAmountFrom.Location = new System.Drawing.Point(756, 37);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(62, 24);
            this.txtAmountFrom.TabIndex = 19;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstCustomer.Location = new System.Drawing.Point(427, 13);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = ((int)(0));
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(164, 24);
            this.alstCustomer.TabIndex = 4;
            this.alstCustomer.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(685, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 17);
            this.label8.TabIndex = 18;
            this.label8.Text = "&7 Amt From";
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(930, 36);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(62, 23);
            this.CmbUser.TabIndex = 22;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(19, 11);
            this.amPeriod.Month = "10";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2014, 1, 31, 0, 0, 0, 0);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(350, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "&6 Agent";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtAmountTo.Location = new System.Drawing.Point(863, 37);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(62, 24);
            this.txtAmountTo.TabIndex = 21;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(349, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(75, 17);
            this.label17.TabIndex = 2;
            this.label17.Text = "&1 Customer";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(3, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 17);
            this.label11.TabIndex = 10;
            this.label11.Text = "&4 Transport";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(819, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "&3LRNo";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashCredit.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(594, 13);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(87, 23);
            this.cmbCashCredit.TabIndex = 5;
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(819, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 17);
            this.label9.TabIndex = 20;
            this.label9.Text = "To :";
            // 
            // txtCity
            // 
            this.txtCity.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtCity.Location = new System.Drawing.Point(247, 40);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(100, 24);
            this.txtCity.TabIndex = 13;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // txtLrNo
            // 
            this.txtLrNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtLrNo.Location = new System.Drawing.Point(863, 13);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(62, 24);
            this.txtLrNo.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(684, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "&2 Inv No:";
            // 
            // txtTransport
            // 
            this.txtTransport.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtTransport.Location = new System.Drawing.Point(85, 40);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(112, 24);
            this.txtTransport.TabIndex = 11;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(199, 41);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 17);
            this.label14.TabIndex = 12;
            this.label14.Text = "&5 City :";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtInvoiceNo.Location = new System.Drawing.Point(756, 13);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(62, 24);
            this.txtInvoiceNo.TabIndex = 7;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(4, 79);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 476);
            this.gbWork1.TabIndex = 186;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(15, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 10;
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
            this.dataGridView1.Location = new System.Drawing.Point(6, 36);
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
            this.dataGridView1.Size = new System.Drawing.Size(982, 434);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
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
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(906, 12);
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
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Location = new System.Drawing.Point(96, 210);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new System.Drawing.Size(141, 33);
            this.cmbSearch.TabIndex = 28;
            this.cmbSearch.Visible = false;
            this.cmbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbSearch_KeyUp);
            this.cmbSearch.TextChanged += new System.EventHandler(this.cmbSearch_TextChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(13, 249);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(110, 20);
            this.txtFilter.TabIndex = 26;
            this.txtFilter.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.txtFilter);
            this.gbMain.Controls.Add(this.cmbSearch);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // frmSalesReturnList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmInvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesReturnList_Load);
            this.Activated += new System.EventHandler(this.frmSalesReturnList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesReturnList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesReturnList_KeyPress);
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
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container released in Dispose; it is null unless something assigns it.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Row index of the record last acted on, with -1 meaning none. Together with a nonzero
        /// GvId it tells Activated to do only a grid refill, after which both are reset.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// One filter object reused for every refill. Fields that a refill does not assign keep
        /// their earlier values; for example, strStartNum and strEndNum are set only when the
        /// invoice box has text.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private Label label6;
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtFilter;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private ComboBox cmbSearch;
        /// <summary>
        /// Holds "F" while Activated fills the combos and "T" afterwards. The cash/credit and user
        /// change handlers refill only on "T", so setup does not run extra queries.
        /// </summary>
        public string FilterFlag = "F"; 
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label3;
        private TextBox txtInvoiceNo;
        private CheckBox chkSelectAll;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnUpdateLRNo;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private Label label17;
        private Label label18;
        private Label label5;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        private ObbeNixGrid alstCustomer;
        private ComboBox cmbPrintList;
        private Button btnPrintNew;
        private CheckBox ChkWithAddress;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstHaste;
        private Label label2;
        private GroupBox groupBox1;
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the record being edited, deleted or relabelled. It is set by the edit, delete,
        /// LR-number and print handlers and by Get_Selected_Invoices, and it stays set until
        /// Activated uses it and clears it.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label passed to the staging and print calls. It is "Original" by default, or the
        /// value the invoice-type dialog returned.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Parallel arrays filled from frmInvoiceMultiTypeNew: itemType holds the chosen copy
        /// labels and ReportNameInvoice the report base names, to which the print code appends
        /// ".rpt".
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Shared text for the message boxes and log lines written by every handler.
        /// </summary>
        string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Period bounds as "yyyy-MM-dd" text, rewritten on each Fill_InviceGridView call.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// The DataTable bound to the grid. FillGV replaces it on every refill, and the search box
        /// and Set_Color_CalculateTotal work from it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Builds the controls only; filters, columns and data are set up the first time the form
        /// is activated.
        /// </summary>
        public frmSalesReturnList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and the current user's rights to the controls. Activated repeats both
        /// steps, so they are reapplied each time the form regains focus.
        /// </summary>
        private void frmSalesReturnList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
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
        /// <summary>
        /// Reads the PrintPreview key from the SalesInvoiceList section of the company INI file.
        /// Only "T" or "F" change the box; an empty or other value leaves the designer state
        /// (unchecked).
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strSelected == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strSelected == "F")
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
        /// <summary>
        /// Fills cmbCashCredit with the accounts of the sales group and preselects the one whose id
        /// matches SalesAccId in the INI file. For example, with ids 5, 9 and 12 and SalesAccId 9,
        /// index 1 is selected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbCashCredit.Items.Clear();
                string strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // Convert.ToInt64 throws on empty or non-numeric text, which sends control to the
                // catch block with the combo already cleared.
                Int64 intSelectedId = Convert.ToInt64(strSelected.ToString());
                int intManualSelect = 0;
                List<ABM6_Account.Account> lstPurchase = new List<ABM6_Account.Account>();
                lstPurchase = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (lstPurchase.Count > 0)
                {
                    for (int j = 0; j < lstPurchase.Count; j++)
                    {
                        // When several accounts match, the last one wins. With no match,
                        // intManualSelect stays 0 and the first account is shown.
                        if (intSelectedId == lstPurchase[j].Id__AM_AccId)
                        {
                            intManualSelect = j;
                        }
                        cmbCashCredit.Items.Add(new Weldano.AmisysItem(lstPurchase[j].Name__AM_AccName.ToString(), lstPurchase[j].Id__AM_AccId));
                    }
                    // Selection is made by display text, so it picks the first item whose text
                    // equals that account name.
                    cmbCashCredit.Text = cmbCashCredit.Items[intManualSelect].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Runs on every activation. When GvId and intRow were left set, it only refills the grid
        /// and keeps the user's filters. Otherwise it rebuilds the columns, print list, user list,
        /// period and cash/credit choices and loads the grid. In both cases it rebuilds the shared
        /// context menu and sets FilterFlag to "T".
        /// </summary>
        private void frmSalesReturnList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Any handler that leaves GvId nonzero and intRow at zero or above (edit, delete,
                // LR update, printing) makes the next activation a plain refill. Clearing both
                // afterwards makes the activation after that a full rebuild.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    // While this is "F", filling cmbCashCredit and CmbUser below cannot trigger
                    // their refill handlers.
                    FilterFlag = "F";

                    // Columns come from the "DBSalesReturnList" layout, and the trailing new row
                    // is enabled; see AddColumns.
                    AddColumns();
                    // Enter in any control that does not consume it clicks Filter, which refills
                    // the grid.
                    this.AcceptButton = btnFilter;
                    // The hidden search combo is reset to one line; cmbSearch_TextChanged grows it
                    // to 100 pixels while it has text.
                    cmbSearch.Height = 21;
                    // btnPrintNew_Click maps "Print" and "PrintNew" to their own methods and sends
                    // every other entry, that is the two list reports, to Print_InvoiceListNew.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Print");
                    cmbPrintList.Items.Add("PrintNew");
                    cmbPrintList.Items.Add("SalesReturnList");
                    cmbPrintList.Items.Add("SalesReturnDetail");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                    Fill_ComboUser();
                    With_Address_CheckBox();

                    this.CancelButton = btnCancel;
                    // Period "M" starts the period control month-wise. Any other value, including
                    // the default "D", gives a date range that ends today.
                    string PeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    // int.Parse throws on non-numeric text, and the catch then stops the rest of
                    // the setup.
                    int M_Days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                    if (PeriodType == "M")
                    {
                        // Both dates are set to now while the control is in DATEWISE, and only
                        // then is it switched to MONTHWISE, so month-wise mode starts with today's
                        // date in both fields.
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        //again set montwise
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string _Month = DateTime.Now.Month.ToString();
                        string _Year = DateTime.Now.Year.ToString();
                        int _Day = DateTime.Now.Day;
                        string strdt;
                        // The start day goes back PeriodDays days but never into the previous
                        // month. With 7 days, the 20th gives the 13th; the 5th and the 7th both
                        // give the 1st, because 7 is not greater than 7.
                        if (_Day > M_Days)
                        {
                            strdt = (_Day - M_Days) + "/" + _Month + "/" + _Year;
                        }
                        else
                        {
                            strdt = "01/" + _Month + "/" + _Year;
                        }
                        // The string is built day-first and read back with that exact format,
                        // whatever the current culture.
                        amPeriod.FromDate = DateTime.ParseExact(strdt, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // ToDate carries the current time of day, not midnight.
                        amPeriod.ToDate = DateTime.Now;
                    }
                    // Fill_InviceGridView turns "Cash" and "Credit" into the same filter text and
                    // turns the first entry, "Cash/Credit", into an empty filter.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    // First load of the grid; FilterFlag is still "F", so the combo texts set
                    // above did not cause earlier loads.
                    Fill_InviceGridView();
                    Fill_PrintPreview_CheckBox();
                }
                
                // The context menu object is shared through Program.oGlobal, so it is cleared and
                // refilled on each activation so that its items call this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                // Right-click Edit, Delete and Print run the same handlers as the footer buttons.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // From here on, changing cash/credit or user refills the grid at once.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through FillGV. A
        /// reversed amount range shows a message and returns without loading. Any parse failure in
        /// the invoice or amount text ends in the catch block with the grid unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder that Fill_ComboUser adds first, and it maps to 0. Any
                // other entry is cast to AmisysItem and its Value taken as the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strID;
                // The filter receives the period control's DateTime values; the string copies are
                // kept in the form fields strSDate and strEDate.
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = EDate;
                // Both ends default to "0", so a range with one side missing uses 0 for that side.
                string strstart = "0";
                string strend = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strinvoice = txtInvoiceNo.Text.ToString();
                    // Example "15-8": the dash is at index 2, start "15" and end "8", which are
                    // swapped to 8..15. "-20" keeps start 0 and end 20. "12-" keeps end 0, which
                    // the swap turns into 0..12.
                    if (strinvoice.Contains("-"))
                    {
                        int Length = strinvoice.Length;
                        int indexOfM = strinvoice.IndexOf("-");
                        if (indexOfM > 0)
                            strstart = strinvoice.Substring(0, indexOfM);
                        if (Length != indexOfM + 1)
                            strend = strinvoice.Substring(indexOfM + 1);
                        string Swap = "";
                        // Puts the smaller number first, so a range typed backwards still gives
                        // start ≤ end.
                        if (long.Parse(strstart) > int.Parse(strend))
                        {
                            Swap = strstart;
                            strstart = strend;
                            strend = Swap;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both ends are passed through GetInvoiceNumber, and the filter keeps
                        // those results as strStartNum and strEndNum next to the raw text in
                        // InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strstart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strend));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are equal.
                        strstart = txtInvoiceNo.Text;
                        strend = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strstart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strend));
                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here; strStartNum and strEndNum keep whatever the
                    // last numbered search left.
                    strID = "";
                    ObjInvoiceFilter.InvoiceNo = strID;
                }
                // Each picker's SelId starts at 0 in the designer, and that 0 is passed on as-is
                // when nothing is picked.
                ObjInvoiceFilter.CustId = alstCustomer.SelId;
                ObjInvoiceFilter.AgentId = alstAgent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // Always "SR", so this list asks the data layer only for sales-return invoices.
                ObjInvoiceFilter.InvType = "SR";
                // -1 marks a missing bound. From 100 and To 500 give 100..500. From 500 and To 100
                // show a message and return. From 100 with To empty gives 100 and -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // KeyPressValidation lets a lone "." through, and when both boxes are filled
                    // that counts as no lower bound.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, the user is told, focus moves to From and the
                        // grid is not refilled.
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
                    // With only one box filled, the other bound is set to -1 by the matching
                    // branch below.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // This is the same check made from the To side; a reversed range has already
                // returned above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // Reached only when From ≤ To, because the reversed case already returned,
                        // so in practice this branch assigns AmountTo.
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
                    // If only To has text, it becomes the upper bound and From was set to -1
                    // above.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // Transport, LR number and city are passed as typed, with an empty box meaning no
                // filter.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only the exact texts "Cash" and "Credit" filter; anything else sends an empty
                // string.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // Setting Checked in code does not raise the box's Click handler, so the rows are
                // not touched here. The box is only cleared to match the rebound grid.
                chkSelectAll.Checked = false;
                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Drops every column, including the designer's Check column, and rebuilds them from the
        /// stored "DBSalesReturnList" layout. The rest of the form treats column 0 as the check
        /// column and looks up IM_Id, IM_InvoiceNo, IM_BillAmt, Pcs and others by name.
        /// AllowUserToAddRows=true keeps one trailing row; Set_Color_CalculateTotal writes totals
        /// into it, and most loops stop before it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesReturnList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same INI rule as the preview box, but under the WithAddress key. The designer checks
        /// this box, so an empty or unknown value leaves it checked.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strSelected.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strSelected.ToString() == "F")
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
        
        /// <summary>
        /// Fixed widths, visibility and colours for the first five columns; it throws into the
        /// catch when fewer exist. Per-row back colours set in Set_Color_CalculateTotal take
        /// precedence over these RowsDefaultCellStyle and alternating colours.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When CurrentRowFlag is "T", exactly one checked row is required. Otherwise the current
        /// row is used, and the trailing totals row is refused. Two data-layer checks can then
        /// block the edit. If none does, frmSalesReturnNew opens as an MDI child in edit mode, and
        /// GvId and intRow stay set, so returning here only refills the grid.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // i is 0 when nothing is checked. Get_Selected_Invoices stops counting at 2,
                    // so i > 1 means two or more.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Unchecks every row, including the totals row, before the user tries
                        // again.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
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
                    // The last row is the totals row created by AllowUserToAddRows, so selecting
                    // it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // A true result from Validate_InvoiceEdit refuses the edit, as the message shows.
                bool IsPaid = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsPaid)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result from Validate_InvoiceDelete_NotGST also refuses the edit, with the
                // message pointing to the GST invoice list.
                IsPaid = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (IsPaid)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // intRow comes from whichever path ran above: the single checked row or the
                // current row.
                string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
                frmSalesReturnNew frmF = new frmSalesReturnNew();
                frmF.SaveFlag = "Edit";
                frmF.Flag = "N";
                frmF.ItemId = Convert.ToInt64(GvId.ToString());
                frmF.GvId = Convert.ToInt64(GvId.ToString());
                frmF.MdiParent = this.MdiParent;
                // The form is shown before Fill_ControlsWithData, so its Load has already run when
                // its controls are filled with the record.
                frmF.Show();
                
                frmF.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing raises FormClosed, which puts a new instance into Program.frmZSalesReturnList.
        /// </summary>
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
        /// <summary>
        /// Each call makes a new DataTable, has the data layer fill it by reference, binds it to
        /// the grid and then colours the rows and writes totals. Any earlier row checks disappear
        /// with the old rows.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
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
        /// <summary>
        /// Colours bound rows by OnAccAmt and writes the IM_BillAmt and Pcs sums into the trailing
        /// row. It also runs after a header-click sort. Over zero rows, DataTable.Compute returns
        /// DBNull, whose text is empty, so no total is written. Example: bill amounts 100 and 250.5
        /// put 350.5 in the last row. The sums cover every row of dt, whatever the grid currently
        /// shows.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Each grid row is colored from the data row bound to it, so the colors follow
                // the grid's order after a header-click sort.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // OnAccAmt above 0 marks the row light pink; zero or less resets it to white,
                    // so old colours do not carry over after a re-sort.
                    if ((Convert.ToDouble(((DataRowView)dataGridView1.Rows[i].DataBoundItem)["OnAccAmt"].ToString())) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                 if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                 {
                     dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                 }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                 {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }

                dataGridView1.Focus();
                // The trailing row is styled with the program-wide last-row colours, separate from
                // the data-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the sales return with id GvId, confirms it and reloads the grid with the current
        /// filters. If the delete throws, the catch reports it and the grid is not reloaded.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks the record the same way as btnEdit_Click. Only the GST check is applied here, not
        /// Validate_InvoiceEdit. The user must confirm with the invoice number shown before
        /// DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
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
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                bool IsPaid = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (IsPaid)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Yes deletes; No only writes a log line. GvId and intRow stay set either way.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Records the current row index and acts only when the print list shows "Print". With no
        /// current row, reading its Index throws into the catch.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;

                if (cmbPrintList.Text == "Print")
                {
                    Print_Report();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the checked rows as invoices through the newer staging path, then unchecks every
        /// row and clears Select All. The clearing also runs when printing stopped early.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Older staging path: collects the checked rows (the scan includes the last row), clears
        /// the staging table, picks the copy label and report, and stages each invoice through
        /// Print or Print_InvoiceList. Then it prints directly or opens the viewer. The staging
        /// table is cleared before the empty-selection check, so an empty selection still leaves it
        /// empty.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                string strSelected = "";
                string ReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;
                for (int i = 0; i < irows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        // For every unchecked row, GvId is set to the current row's id, which is
                        // the same value each time.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", dc.Index].Value.ToString());
                    }
                }
                int intSelRecs = lstIds.Count;
                // Staging rows from earlier prints are removed before the new ones are added.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Addrflag = 'T';
                //Print Invoice Type Option T -True  F - False
                strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // Print Invoice Type Option T -True  F - False
                    if (strSelected.ToString() == "T")
                    {
                        frmInvoiceType frmInvoiceType = new frmInvoiceType();
                        frmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // The dialog signals cancel by leaving both the copy label and the report
                        // name empty, and printing stops.
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        ReportName = "RInvoiceD";
                    }
                }
                else
                {
                    Originaldup = "Original";
                    ReportName = "RInvoiceD";
                }
                for (int i = 0; i < intSelRecs; i++)
                {
                    long lInvoiceId = Convert.ToInt64(lstIds[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(lInvoiceId);
                    // Without With Rate checked, challans and packing slips get Remarks3 set to
                    // "False" on the invoice object before it is staged.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        Addrflag = 'Y';
                    }
                    else
                    {
                        Addrflag = 'N';
                    }
                    int i2;
                    // "InvoiceList" stages through Print_InvoiceList; every other flag uses Print
                    // with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        i2 = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, Addrflag, PrintFlag);
                    }
                    else
                    {
                        i2 = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, Addrflag, PrintFlag);
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (intSelRecs != 0)
                {

                    ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt. Any other flag, including
                    // "Invoice", uses the name from the dialog or "RInvoiceD", passed as it is.
                    if (PrintFlag == "Challan")
                    {
                        frmrpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrpt.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmrpt.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmrpt.ReportName = ReportName.ToString();
                    }
                    frmrpt.ReportPath = Program.oGlobal.RptPath;
                    frmrpt.ParameterFieldCount = 3;
                    // The report receives three parameter fields, but only slot 0 is filled, with
                    // this machine's id.
                    string[] StrArry = new string[10];
                    StrArry[0] = Program.oGlobal.MacId.ToString();
                    // Unchecked Preview sends the report straight to the printer; checked opens
                    // the viewer window.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, StrArry);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                        frmrpt.Show();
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
         /// <summary>
         /// Returns the IM_Id of every checked row as comma-separated text and the count through
         /// intSelRecs. Example: checked ids 12 and 40 give "12,40" with count 2; none gives "" and
         /// 0. The scan includes the trailing row. After an exception it returns null, and
         /// intSelRecs may hold a partial count.
         /// </summary>
         public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                string strSelected = "";
                intSelRecs = 0;
                for (int i = 0; i < irows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 IntSelectedValue = 0;
                        IntSelectedValue = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelected = strSelected + IntSelectedValue.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma; this runs only when at least one id was added.
                    strSelected = strSelected.Substring(0, strSelected.Length - 1);
                }
                else
                {
                    strSelected = "";
                }
                return strSelected;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Each time a cell is entered, the whole grid becomes editable only if it is a
        /// check-column cell outside the trailing row. So only row checkboxes can be toggled, and
        /// the totals row stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell _C = dataGridView1.CurrentCell;
            int irows = dataGridView1.Rows.Count;
            int Colindex = _C.ColumnIndex;
            int Rowindex = _C.RowIndex;
            if (Colindex == 0 && Rowindex != irows - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }
        /// <summary>
        /// Prints the transport report through the older staging path, then unchecks every row.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Also reached through the form's AcceptButton, so Enter in most controls refills the
        /// grid.
        /// </summary>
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
        /// <summary>
        /// "User" with value 0 is always the first item, followed by one item per entry in
        /// Program.lstUser, and the first item is selected. Setup runs with FilterFlag "F", so this
        /// selection does not reload the grid.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem((Program.lstUser[i].User__UM_User.ToString()), Program.lstUser[i].ID__UM_Id));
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
        /// <summary>
        /// Grows the hidden search combo to 100 pixels and brings it in front of neighbouring
        /// controls while it has text, and shrinks it back to one line when empty.
        /// </summary>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
            if (cmbSearch.Text.ToString() == "")
            {
                cmbSearch.Height = 21;
            }
            else
            {
                cmbSearch.Height = 100;
                cmbSearch.BringToFront();
                cmbSearch.BringToFront();
            }
        }
        private void cmbSearch_KeyUp(object sender, KeyEventArgs e)
        {

        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Sets up the customer picker each time it opens: position relative to gbWork, size,
        /// company object, layout section "UserAccountList12" and the customer group number.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 450;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking a customer reloads the grid at once, with no FilterFlag check.
        /// </summary>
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
        private void amPeriod_PeriodChanged()
        {

        }
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Packing slip print for btnPackingSlip through the newer staging path; then every row is
        /// unchecked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Delivery challan print through the newer staging path; then every row is unchecked.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A CheckBox toggles Checked before raising Click, so Checked here is the new state. All
        /// rows except the trailing totals row get 1 or 0. Setting Checked from code does not raise
        /// Click, so the rows are not changed then.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int iRows = dataGridView1.Rows.Count;
                    for (int j = 0; j < iRows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int iRows = dataGridView1.Rows.Count;
                    for (int j = 0; j < iRows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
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
        /// <summary>
        /// Opens frmUpdateLRNo as a modal dialog for the current row's record. After the dialog
        /// closes, the grid is reloaded so the new LR number shows, and all checks are cleared.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", dc.Index].Value.ToString());
                frmUpdateLRNo frmF = new frmUpdateLRNo();
                frmF.SaveFlag = "Edit";
                frmF.Flag = "N";
                frmF.ItemId = Convert.ToInt64(GvId.ToString());
                frmF.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter in the customer picker moves focus to the next control by sending a Tab key.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// <summary>
        /// Every key-down that reaches the transport box opens the keyword list for group 12 as a
        /// modal dialog. Letter keys A–Z (key values 65–90) are passed as the starting text, for
        /// example R gives "R", and Enter is flagged to the list. The chosen text goes into the box
        /// and focus moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strAccName = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                ABM_6.MDI.frmList frmKeyLists = new ABM_6.MDI.frmList();
                frmKeyLists.strKeyCode = "Transport";
                frmKeyLists.Text = "Transport";
                frmKeyLists.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyLists.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeys = new List<ABM6_Item.Keyword>();
                lstKeys = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> lstItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeys.Count; i++)
                {
                    lstItems.Add(new Weldano.AmisysItem(lstKeys[i].KeyValue__Z_KeyValue, lstKeys[i].GrpNo__Z_GrpNo));
                }
                frmKeyLists.Myitems = lstItems;
                frmKeyLists.X_Axis = gbWork.Location.X + 60;
                frmKeyLists.Y_Axis = gbWork.Location.Y + 20;
                frmKeyLists.W_Width = 320;
                frmKeyLists.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmKeyLists.EnterKeyPressed = true;
                else
                    frmKeyLists.EnterKeyPressed = false;
                frmKeyLists.ShowDialog();
                SelItem = frmKeyLists.SelItem;
                // Setting the text raises txtTransport_TextChanged, which reloads the grid with
                // the new transport filter.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// With KeyPreview on, Enter in any child control reaches this handler and reloads the
        /// grid.
        /// </summary>
        private void frmSalesReturnList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// <summary>
        /// Prints the invoice list through the older path: Print_InvoiceList staging and
        /// InvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends the checked ids to the data layer as comma-separated text, after clearing the
        /// staging table, and prints or previews InvoiceList.rpt. The current row is read before
        /// the selection check, so an empty grid with no current row ends in the catch block.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                string strSelected = "";

                List<long> lstIds = new List<long>();
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;
                string InvoiceId = "";
                int intSelRecs = 0;
                InvoiceId = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                i1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceId);
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = "InvoiceList.rpt";
                strSelected = "InvoiceList.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                string[] StrArry = new string[10];
                StrArry[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strSelected, Program.oGlobal.RptPath, 3, StrArry);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                    frmrpt.Show();
                }
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as the invoice list button, using SalesRegister.rpt: clear staging, insert the
        /// checked ids, then print or preview, and uncheck all rows.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                string strSelected = "";
                string InvType = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;
                string InvoiceId = "";
                int intSelRecs = 0;
                InvoiceId = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                //Print Invoice Type Option T -True  F - False
                strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                i1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceId);
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = "SalesRegister.rpt";
                strSelected = "SalesRegister.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                string[] StrArry = new string[10];
                StrArry[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strSelected, Program.oGlobal.RptPath, 3, StrArry);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                    frmrpt.Show();
                }
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired to cmbCashCredit; reloads only after setup, while FilterFlag is "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
        /// <summary>
        /// Stages due data for the period and always opens the viewer for CustomerDueList.rpt,
        /// whatever the Preview box shows. An agent pick overrides a customer pick: customer 15
        /// with agent 3 gives type "A" and id 3. With neither picked, the type is empty and the id
        /// is 0.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Type = "";
                long ID = 0;
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    Type = "C";
                    ID = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    Type = "A";
                    ID = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ID, Type, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = "CustomerDueList.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                frmrpt.Show();
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages the same due data as btnDueList_Click, with the same agent-over-customer rule,
        /// and shows AgentDueList.rpt in the viewer.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Type = "";
                long ID = 0;
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    Type = "C";
                    ID = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    Type = "A";
                    ID = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ID, Type, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = "AgentDueList.rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                frmrpt.ParameterFieldCount = 3;
                frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                frmrpt.Show();
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Each change to the city text, including each typed character, runs a full grid reload.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// <summary>
        /// Opens the keyword list for group 2 on each key-down, copies the chosen text into the box
        /// and reloads the grid. When the text changes, txtCity_TextChanged has already reloaded it
        /// once before this explicit call. Letter keys pre-fill the list's search text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem = new Weldano.AmisysItem();
                ABM_6.MDI.frmList frmKeyLists = new ABM_6.MDI.frmList();
                frmKeyLists.strKeyCode = "City";
                frmKeyLists.Text = "City";
                frmKeyLists.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyLists.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeys = new List<ABM6_Item.Keyword>();
                lstKeys = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> lstItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeys.Count; i++)
                {
                    lstItems.Add(new Weldano.AmisysItem(lstKeys[i].KeyValue__Z_KeyValue, lstKeys[i].GrpNo__Z_GrpNo));
                }
                frmKeyLists.Myitems = lstItems;
                frmKeyLists.X_Axis = gbWork.Location.X + 250;
                frmKeyLists.Y_Axis = gbWork.Location.Y + 20;
                frmKeyLists.W_Width = 300;
                frmKeyLists.H_Height = 350;
                frmKeyLists.ShowDialog();
                SelItem = frmKeyLists.SelItem;
                txtCity.Text = SelItem.Text;
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Invoice print through the newer staging path, with the copy-type dialog when enabled,
        /// followed by unchecking every row.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int iRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < iRows; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Newer staging path: collects checked rows that are also visible, so rows hidden by the
        /// search box are skipped. It stops with a message before touching the staging table when
        /// nothing qualifies, clears the table, and stages each invoice once per chosen copy type.
        /// Then it prints or previews. Example: invoices 101 and 102 with Original and Duplicate
        /// give four staging calls in the order 101/Original, 101/Duplicate, 102/Original,
        /// 102/Duplicate.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                string strSelected = "";
                string strReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                intRow = dc.Index;
                for (int i = 0; i < irows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by the grid search keep their check state but are skipped
                        // here.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lstIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int intSelRecs = lstIds.Count;
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The staging table is cleared only after at least one row qualifies, so an empty
                // selection leaves earlier staged rows in place.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Addrflag = 'T';
                //Print Invoice Type Option T -True  F - False
                strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", ""); if (PrintFlag == "Invoice")
                {
                    // Print Invoice Type Option T -True  F - False
                    if (strSelected.ToString() == "T")
                    {
                        // With InvTypeOption "T" in the DBSalesReturnList section, the user picks
                        // one or more copy types. Each comes with a report name in
                        // ReportNameInvoice.
                        frmInvoiceMultiTypeNew frmInvoiceType = new frmInvoiceMultiTypeNew();
                        frmInvoiceType.SectionName = "DBSalesReturnList";
                        frmInvoiceType.ShowDialog();
                        itemType = frmInvoiceType.item;
                        ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
                        // An empty choice ends printing; the staging table has already been
                        // cleared at this point.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        strReportName = "RInvoiceD";
                        // Without the dialog, there is one "Original" copy, and RInvoiceD becomes
                        // the report name.
                        itemType = new string[] { Originaldup }; ReportNameInvoice = new string[] { strReportName };
                    }
                }
                else
                {
                    // Challan and packing slip stage a single "Original" copy and never read
                    // itemType.
                    Originaldup = "Original";
                }
                for (int i = 0; i < intSelRecs; i++)
                {
                    // strReportName is reused per invoice as the rate marker passed to staging:
                    // "False" for challans and packing slips without rate, otherwise empty.
                    strReportName = "";
                    long lInvoiceId = Convert.ToInt64(lstIds[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strReportName = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        Addrflag = 'Y';
                    }
                    else
                    {
                        Addrflag = 'N';
                    }
                    // Only invoices loop over the chosen copy types; every other flag stages one
                    // set per invoice.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            // Each staging row is tagged "DBSalesReturnList"; PrintFlag keeps the
                            // caller's value for the later returns and the report choice below.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lInvoiceId, Originaldup, strReportName, "DBSalesReturnList", Addrflag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lInvoiceId, Originaldup, strReportName, "DBSalesReturnList", Addrflag);
                    }
                }
                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                string[] StrArry;
                if (intSelRecs != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frmrpt.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrpt.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrpt.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Invoices always use the first chosen report name with ".rpt" appended,
                        // even when several copy types were picked.
                        frmrpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frmrpt.ReportPath = Program.oGlobal.RptPath;
                    frmrpt.ParameterFieldCount = 3;
                    StrArry = new string[10];
                    StrArry[0] = Program.oGlobal.MacId.ToString();
                    // Unchecked Preview prints straight to the printer; checked shows the viewer
                    // with the machine id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, StrArry);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                        frmrpt.Show();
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
        /// <summary>
        /// Restricts the lower amount box to a decimal number as typed.
        /// </summary>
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
        /// <summary>
        /// Restricts the upper amount box the same way.
        /// </summary>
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
        /// <summary>
        /// Lets through digits, backspace (code 8) and a single '.'. Once the text has a dot,
        /// further dots are refused: "12" then "." gives "12.", and a second "." is blocked.
        /// Handled=true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each transport text change, whether typed or set from the keyword list, reloads the
        /// grid.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A header-click sort reorders the grid rows, so colours are reapplied per bound row and
        /// the totals are rewritten into the trailing row.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// When the search box is left empty, it gets the placeholder text back, and the grid is
        /// rebound to a new DataView over the whole dt, so every row shows again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dataView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dataView;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The placeholder text, also set from code in txtSerch_Leave, is never searched. Any other
        /// text is passed to AmiGridView.Serch_New together with the grid and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }
        /// <summary>
        /// Reloads only after setup, so filling the user list in Activated does not query.
        /// </summary>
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
        /// <summary>
        /// Opens the transaction dialog modally for the current row's invoice, using its id,
        /// number, date, customer name and bill amount. Rows whose IM_Id is null or empty, such as
        /// the trailing totals row, open nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

          frmTranaction F2 = new frmTranaction();
          DataGridViewRow dc = new DataGridViewRow();
                dc = dataGridView1.CurrentRow;
                int rowindex = dc.Index;
                if (dataGridView1["IM_Id", rowindex].Value != null && dataGridView1["IM_Id", rowindex].Value.ToString() != "")
                {
                    long intId = Convert.ToInt64(dataGridView1["IM_Id", rowindex].Value.ToString());

                    F2.Id = intId;
                    F2.InvoiceNum = dataGridView1["IM_InvoiceNo", rowindex].Value.ToString();
                    // IM_Date is converted from its text form, so a text the current culture
                    // cannot parse ends in the catch.
                    F2.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowindex].Value.ToString());
                    F2.AccName = dataGridView1["CustName", rowindex].Value.ToString();
                    F2.Amt = dataGridView1["IM_BillAmt", rowindex].Value.ToString();
                    F2.TableName = "invoice_transaction";
                    F2.SectionName = "SalesReturnTransactionList";
                    F2.StartPosition = FormStartPosition.CenterParent;
                    F2.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the print action from the print list. The right-click Print item calls this
        /// handler as well.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string strSelected = cmbPrintList.Text;
            if(cmbPrintList.Text =="Print"){
                Print_Report();
            }
            else if(cmbPrintList.Text =="PrintNew")
            {
                Print_SalesReturn_Invoice();
            }
            else
            {
                Print_InvoiceListNew();
            }
        }
        /// <summary>
        /// Builds a comma-separated id list from the checked, visible rows and opens the
        /// sales-return list or detail report with HeaderVisible, strIds1 and PymtDaysFlag
        /// parameters. The viewer always opens, whatever the Preview box shows. Example: checked
        /// rows holding 7 and 9 give "7,9". All checks are cleared afterwards.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string InvIds = "";
                DateTime sDate = amPeriod.FromDate;
                DateTime eDate = amPeriod.ToDate;
                int iRows = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;
                int k = 0;
                // The array is sized Rows.Count-1, leaving out the trailing totals row.
                long[] saleIds = new long[iRows];
                long[] POIds = new long[iRows];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IntSelectedValue = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The id is read from the third column by position, not by name, so
                            // the list depends on the DBSalesReturnList column layout.
                            IntSelectedValue = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            InvIds = InvIds + IntSelectedValue.ToString() + ",";
                            saleIds[intSelRecs] = IntSelectedValue;
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0 || k > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvIds.Length > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                string PaymtFlag = "N";
                string strReportName = "";
                strReportName = "rptSalesReturnList.rpt";
                // "SalesReturnDetail" switches to the detail report; "SalesReturnList" keeps the
                // list report.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    strReportName = "rptSalesReturnDetailsList.rpt";
                }
                string strPeriod = "From :  " + sDate.ToShortDateString() + "   To :  " + eDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer frmrpt = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> plistFunderAccounts = new List<AmisysItem>();
                if (InvIds.Length > 0)
                {
                    frmrpt.ReportName = strReportName;
                    frmrpt.ReportPath = Program.oGlobal.RptPath;
                    // The report receives the header flag, the id list as strIds1 and PymtDaysFlag
                    // "N".
                    plistFunderAccounts.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    plistFunderAccounts.Add(new Weldano.AmisysItem("strIds1", 0, InvIds, 0));
                    plistFunderAccounts.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PaymtFlag, 0));
                    string strPaymentIds = "";
                    strPaymentIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    frmrpt.ParameterList = plistFunderAccounts;
                    frmrpt.Show();
                }
                // refresh the checked data-grid view row data

                chkSelectAll.Checked = false;
                // Every row, including the trailing one, is unchecked after the report opens.
                for (int rFineus = 0; rFineus < dataGridView1.Rows.Count; rFineus++)
                {
                    dataGridView1[0, rFineus].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects checked IM_Ids (trailing row excluded) and always asks for copy types through
        /// frmInvoiceMultiTypeNew. It then opens one or two viewers, each with all selected invoice
        /// ids and the DMFactor from MaxCounter1 (default "20"). DirectPrint is "T" when Preview is
        /// unchecked.
        /// </summary>
        public void Print_SalesReturn_Invoice()
        {
            int iRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            // Ids are packed from index 0; slots after the last checked row stay 0, and the whole
            // array is passed to the viewer.
            long[] saleIds = new long[iRows];
            List<long> lstIds = new List<long>();
            for (int i = 0; i < iRows; i++)
            {
                long IntSelectedValue = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    IntSelectedValue = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    saleIds[intSelRecs] = IntSelectedValue;
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string strSelected = "";
            strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frmInvoiceType = new frmInvoiceMultiTypeNew();
            frmInvoiceType.SectionName = "DBSalesReturnList";
            frmInvoiceType.ShowDialog();
            itemType = frmInvoiceType.item;
            ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
            // An empty choice from the dialog prints nothing.
            if (itemType.Length == 0)
            {
                return;
            }
            int rowCount = itemType.Length;
            long[] idarray = new long[rowCount];
            // The dialog's itemid array gives one report-type id per chosen copy type.
            idarray = frmInvoiceType.itemid;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            ABM_6.Reports.Master.rptViewer frmrpt = new ABM_6.Reports.Master.rptViewer();
            frmrpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string reportName = ReportNameInvoice[0].ToString() + ".rpt";
            // Only the first two report names are compared. Names A, A, B make reportName equal A,
            // so one viewer gets all three type ids.
            if (ReportNameInvoice.Length > 1)
            {
                reportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // Equal names, or a single chosen type, open one viewer for all the type ids.
            if (reportName == frmrpt.ReportName)
            {
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrpt.DirectPrint = "T";
                }
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> pListFunderAccounts = new List<AmisysItem>();
                pListFunderAccounts.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));

                frmrpt.ParameterList = pListFunderAccounts;
                frmrpt.intid = saleIds;
                frmrpt.Rptid = idarray;
                frmrpt.Show();
            }
            else
            {
                // Different names, for example A, B, B: viewer A gets only the first type id, and
                // viewer B gets the remaining two.
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrpt.DirectPrint = "T";
                }
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> pListFunderAccounts = new List<AmisysItem>();
                pListFunderAccounts.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));

                frmrpt.ParameterList = pListFunderAccounts;
                frmrpt.intid = saleIds;
                long[] idarray2 = new long[1];
                idarray2[0] = idarray[0];
                frmrpt.Rptid = idarray2;
                frmrpt.Show();
                // A second viewer is created, so both reports can be open or printed
                // independently.
                frmrpt = new ABM_6.Reports.Master.rptViewer();
                frmrpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    frmrpt.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                pListFunderAccounts = new List<AmisysItem>();
                pListFunderAccounts.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                pListFunderAccounts.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));

                frmrpt.ParameterList = pListFunderAccounts;
                frmrpt.intid = saleIds;
                // Copies type ids 1 onward, so with three types this array holds the last two.
                long[] idarray1 = new long[rowCount - 1];
                for (int j = 0; j < rowCount - 1; j++)
                {
                    idarray1[j] = idarray[j + 1];
                }
                frmrpt.Rptid = idarray1;
                frmrpt.Show();
            }
        }

        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids. It also puts a new
        /// instance in Program.frmZSalesReturnList, since a closed non-modal form is disposed and
        /// cannot be shown again.
        /// </summary>
        private void frmSalesReturnList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnList = new frmSalesReturnList();
        }

        /// <summary>
        /// Reloads the agent group's accounts and repositions the list each time it opens.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 400;
                alstAgent.Y_Axis = gbWork.Location.Y + 20;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the haste group's accounts and repositions the list each time it opens.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 560;
                alstHaste.Y_Axis = gbWork.Location.Y + 25;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A haste pick reloads the grid at once, with no FilterFlag check.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// An agent pick reloads the grid at once, with no FilterFlag check.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts checked rows, leaving out the trailing totals row, and sets intID and intRow for
        /// each one. It stops at the second checked row, so the count is at most 2. Example: rows 1
        /// and 3 checked give count 2 with intID and intRow pointing at row 3. With nothing
        /// checked, the count is 0 and intID keeps its earlier value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref long intID)
        {
            try
            {
                int irows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < irows-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1) 
                        { 
                            return; 
                        }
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
    }
}
