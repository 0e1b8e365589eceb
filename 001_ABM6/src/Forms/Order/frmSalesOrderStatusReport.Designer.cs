using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Order
{
    public class frmSalesOrderStatusReport : System.Windows.Forms.Form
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
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbQty = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAccptanceNo = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.alstItem = new ObbeNix.WeldanoItemListGrid();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(4, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 1;
            this.label10.Text = "&0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(753, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "&5 Status:";
            // 
            // cmbQty
            // 
            this.cmbQty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbQty.FormattingEnabled = true;
            this.cmbQty.Location = new System.Drawing.Point(832, 38);
            this.cmbQty.Name = "cmbQty";
            this.cmbQty.Size = new System.Drawing.Size(103, 23);
            this.cmbQty.TabIndex = 7;
            this.cmbQty.SelectedIndexChanged += new System.EventHandler(this.cmbQty_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(753, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "&2 Order No:";
            // 
            // txtAccptanceNo
            // 
            this.txtAccptanceNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtAccptanceNo.Location = new System.Drawing.Point(832, 11);
            this.txtAccptanceNo.Name = "txtAccptanceNo";
            this.txtAccptanceNo.Size = new System.Drawing.Size(71, 24);
            this.txtAccptanceNo.TabIndex = 4;
            this.txtAccptanceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccptanceNo_KeyPress);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(924, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(74, 24);
            this.btnFilter.TabIndex = 5;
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
            this.lblHeader.Text = "SALES ORDER  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(4, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.alstItem);
            this.groupBox1.Controls.Add(this.cmbGroup);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.txtAccptanceNo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbQty);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(2, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(101, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 17);
            this.label4.TabIndex = 29;
            this.label4.Text = "&3 Item Group:";
            // 
            // alstItem
            // 
            this.alstItem.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstItem.Location = new System.Drawing.Point(463, 38);
            this.alstItem.Name = "alstItem";
            this.alstItem.SelGroup = "";
            this.alstItem.SelGroupId = 0;
            this.alstItem.SelId = 0;
            this.alstItem.SelText = "";
            this.alstItem.Size = new System.Drawing.Size(278, 22);
            this.alstItem.TabIndex = 28;
            this.alstItem.SelIndexChanged += new ObbeNix.WeldanoItemListGrid.SelItemListHandler(this.alstItem_SelIndexChanged);
            this.alstItem.ShowList += new ObbeNix.WeldanoItemListGrid.ShowListHandler(this.alstItem_ShowList);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(198, 38);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(149, 23);
            this.cmbGroup.TabIndex = 26;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.IndianRed;
            this.label2.Location = new System.Drawing.Point(368, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 17);
            this.label2.TabIndex = 25;
            this.label2.Text = "&4 Item:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(368, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "&1 Customer:";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstCustomer.Location = new System.Drawing.Point(463, 13);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(278, 22);
            this.alstCustomer.TabIndex = 3;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.amPeriod.Location = new System.Drawing.Point(19, 10);
            this.amPeriod.Month = "3";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 0;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new System.Drawing.Point(4, 73);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 481);
            this.gbWork1.TabIndex = 1;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(2, 33);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(994, 442);
            this.dataGridView1.TabIndex = 1;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1020, 669);
            this.gbMain.TabIndex = 31;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1011, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(8, 4);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.chkWithAddress.TabIndex = 10;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(410, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(54, 25);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(228, 5);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(157, 23);
            this.cmbPrintList.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(850, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(118, 4);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // frmSalesOrderStatusReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSalesOrderStatusReport";
            this.Text = "frmSalesOrderList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesOrderListZALDANO_Load);
            this.Activated += new System.EventHandler(this.frmSalesOrderListZALDANO_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesOrderStatusReport_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesOrderListZALDANO_KeyPress);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.ResumeLayout(false);

        }
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        public string FilterFlag = "F";       
        private bool bInitDone = false;
        private System.Windows.Forms.CheckBox chkSelectAll;
        
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAccptanceNo;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbQty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkWithAddress;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.ComboBox cmbGroup;
        private string LogMessage;

        #endregion

        public frmSalesOrderStatusReport()
        {            
            InitializeComponent();
        }

        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("OrderStatusReport", ref dataGridView1, "N");               

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void frmSalesOrderListZALDANO_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter )
        {

            try
            {
                DataTable dtqut = new DataTable();
                ObjOrderDL.ReadAll_Order_Sautus(ObjInvoiceFilter, ref dtqut);

                string ItemId = "";
                int i = 0;
                int SlNo = 1;
                dataGridView1.Rows.Clear();

                double fgrPcs = 0, fgrInvQty = 0, fgrPending = 0, fgrSubTotal = 0;
                double ftotPcs = 0, ftotInvQty = 0, ftotPending = 0, ftotSubTotal = 0;

                for (int r = 0; r < dtqut.Rows.Count; r++)
                {


                    if (ItemId != "" && ItemId != dtqut.Rows[r]["IT_Id"].ToString())
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1["CustName", i].Value = "Total";
                        dataGridView1["IT_Pcs", i].Value = string.Format("{0:0.00}", ftotPcs);
                        dataGridView1["InvQty", i].Value = string.Format("{0:0.00}", ftotInvQty);
                        dataGridView1["Pending", i].Value = string.Format("{0:0.00}", ftotPending);
                        dataGridView1["IT_SubTotal", i].Value = string.Format("{0:0.00}", ftotSubTotal);
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumTurquoise;
                        
                        i++;
                        SlNo = 1; ftotPcs = 0; ftotInvQty = 0; ftotPending = 0; ftotSubTotal = 0;
                    }

                    dataGridView1.Rows.Add();

                    if (SlNo == 1)
                    {
                        dataGridView1["IM_InvoiceNo", i].Value = dtqut.Rows[r]["IM_InvoiceNo"].ToString();
                        dataGridView1["IM_Date", i].Value = Convert.ToDateTime(dtqut.Rows[r]["IM_Date"].ToString()).ToShortDateString();
                        dataGridView1["CustName", i].Value = dtqut.Rows[r]["CustName"].ToString();
                    }
                   
                    
                    dataGridView1[0, i].Value = SlNo;
                    dataGridView1["IT_Id", i].Value = dtqut.Rows[r]["IT_Id"].ToString();
                    dataGridView1["IT_ItemId", i].Value = dtqut.Rows[r]["IT_ItemId"].ToString();
                    dataGridView1["ItemName", i].Value = dtqut.Rows[r]["ItemName"].ToString();                  
                    dataGridView1["IT_Pcs", i].Value = dtqut.Rows[r]["IT_Pcs"].ToString();
                    fgrPcs += Convert.ToDouble(dtqut.Rows[r]["IT_Pcs"].ToString());
                    ftotPcs += Convert.ToDouble(dtqut.Rows[r]["IT_Pcs"].ToString());

                    dataGridView1["InvQty", i].Value = dtqut.Rows[r]["InvQty"].ToString();
                    fgrInvQty += Convert.ToDouble(dtqut.Rows[r]["InvQty"].ToString());
                    ftotInvQty += Convert.ToDouble(dtqut.Rows[r]["InvQty"].ToString());

                    dataGridView1["Pending", i].Value = dtqut.Rows[r]["Pending"].ToString();
                    fgrPending += Convert.ToDouble(dtqut.Rows[r]["Pending"].ToString());
                    ftotPending += Convert.ToDouble(dtqut.Rows[r]["Pending"].ToString());

                    
             
                    dataGridView1["StockQty", i].Value = dtqut.Rows[r]["StockQty"].ToString();                 
                    dataGridView1["IT_Rate", i].Value = dtqut.Rows[r]["IT_Rate"].ToString();
                    dataGridView1["IT_SubTotal", i].Value = dtqut.Rows[r]["IT_SubTotal"].ToString();
                    fgrSubTotal += Convert.ToDouble(dtqut.Rows[r]["IT_SubTotal"].ToString());
                    ftotSubTotal += Convert.ToDouble(dtqut.Rows[r]["IT_SubTotal"].ToString());

                    ItemId = dtqut.Rows[r]["IT_Id"].ToString();
                    if (Convert.ToDouble(dtqut.Rows[r]["Pending"].ToString()) <= 0 )
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else if (Convert.ToDouble(dtqut.Rows[r]["InvQty"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                  


                    i++;
                    SlNo++;
                }

                dataGridView1.Rows.Add();
                dataGridView1["CustName", i].Value = "Total";
                dataGridView1["IT_Pcs", i].Value = ftotPcs;
                dataGridView1["InvQty", i].Value = ftotInvQty;
                dataGridView1["Pending", i].Value = ftotPending;
                dataGridView1["IT_SubTotal", i].Value = ftotSubTotal;
                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumTurquoise;
                
                i++;
                SlNo = 1; ftotPcs = 0; ftotInvQty = 0; ftotPending = 0; ftotSubTotal = 0;

                                                             
                i = dataGridView1.Rows.Count - 1;
                dataGridView1["CustName", i].Value = "Grand Total";
                dataGridView1["IT_Pcs", i].Value = string.Format("{0:0.00}", fgrPcs);
                dataGridView1["InvQty", i].Value = string.Format("{0:0.00}", fgrInvQty);
                dataGridView1["Pending", i].Value = string.Format("{0:0.00}", fgrPending);
                dataGridView1["IT_SubTotal", i].Value = string.Format("{0:0.00}", fgrSubTotal);
                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InviceGridView()
        {
            try
            {
                string SefixType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");

                ObjInvoiceFilter.Type = SefixType;
                ObjInvoiceFilter.No1 = 0;
                ObjInvoiceFilter.No2 = 0;
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;

                if(alstCustomer.SelText!= "")
                {
                    if (alstCustomer.SelId != 0)
                    {
                        ObjInvoiceFilter.CustId = alstCustomer.SelId;
                    }
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                }
                string accNo;
                string startNum = "0",EndNum = "0";
                if (txtAccptanceNo.Text.ToString() != "")
                {
                    string sInvNo = txtAccptanceNo.Text.ToString();
                    if (sInvNo.Contains("-"))
                    {
                        int l = sInvNo.Length;
                        int iPos = sInvNo.IndexOf("-");
                        if (iPos > 0)
                            startNum = sInvNo.Substring(0, iPos);
                        if (l != iPos + 1)
                            EndNum = sInvNo.Substring(iPos + 1);

                        string strTemp = "";
                        if (long.Parse(startNum) > int.Parse(EndNum))
                        {
                            strTemp = startNum; startNum = EndNum; EndNum = strTemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtAccptanceNo.Text;

                        ObjInvoiceFilter.strStartNum = ObjOrderDL.GetInvoiceNumber(long.Parse(startNum));
                        ObjInvoiceFilter.strEndNum = ObjOrderDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                    else
                    {
                        startNum = txtAccptanceNo.Text;
                        EndNum = txtAccptanceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtAccptanceNo.Text;

                        ObjInvoiceFilter.strStartNum = ObjOrderDL.GetInvoiceNumber(long.Parse(startNum));
                        ObjInvoiceFilter.strEndNum = ObjOrderDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                }
                else
                {
                    accNo = "";
                    ObjInvoiceFilter.InvoiceNo = accNo;
                }

                if (cmbQty.Text == "Pending Qty")
                {
                    ObjInvoiceFilter.Flag = "F";
                }
                else if (cmbQty.Text == "Complete Qty")
                {
                    ObjInvoiceFilter.Flag = "T";
                }
                else
                {
                    ObjInvoiceFilter.Flag = "";
                }

            
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.ItemId = alstItem.SelId;
                ObjInvoiceFilter.ItemGroup = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value;

                chkSelectAll.Checked = false;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 365;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {

            try
            {

                Fill_InviceGridView();

                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderListZALDANO_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                if (bInitDone) return;
                bInitDone = true;
                FilterFlag = "F";

                cmbQty.Items.Clear();
                cmbQty.Items.Add("--All Qty--");cmbQty.Items.Add("Pending Qty");cmbQty.Items.Add("Complete Qty");
                cmbQty.Text = cmbQty.Items[0].ToString();


                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("CustomerWise");cmbPrintList.Items.Add("ItemWise");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                AddColumns();
                chkPrintPreview.Checked = false;

                string pPeriod;
                int pPeriodDays;
                pPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderListZALDANO", "Period", "D");
                pPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderListZALDANO", "PeriodDays", "7"));
                if (pPeriod == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;

                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";

                    string tmonth;
                    string tyear;
                    string tdate;
                    int td;

                    tmonth = DateTime.Now.Month.ToString();
                    tyear = DateTime.Now.Year.ToString();
                    td = DateTime.Now.Day;
                    if (td > pPeriodDays)
                    {
                        tdate = (td - pPeriodDays) + "/" + tmonth + "/" + tyear;
                    }
                    else
                    {
                        tdate = "01" + "/" + tmonth + "/" + tyear;
                    }



                    amPeriod.FromDate = DateTime.ParseExact(tdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
               
                Fill_ComboItemGrp();
                Fill_InviceGridView();                

                FilterFlag = "T";                
                amPeriod.Focus();

                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderListZALDANO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbQty_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAccptanceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccptanceNo.Text.ToString().Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '-' && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_SalesOrderList();
        }

        public void Print_SalesOrderList()
        {

            try
            {

                string sOrderType = "";
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int scount = dataGridView1.Rows.Count - 1; int count = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[0, i].Value != null && dataGridView1[0, i].Value.ToString() != "")
                    {
                        if (dataGridView1[0, i].Value.ToString() == "1")
                        {
                            Int64 ItemNo = Int64.Parse(dataGridView1["IT_Id", i].Value.ToString());
                            sOrderType = sOrderType + ItemNo.ToString() + ",";
                            count++;
                        }
                    }
                }

                if (sOrderType.Length > 0)
                {
                    sOrderType = sOrderType.Substring(0, sOrderType.Length - 1);
                }



                string withAddress = "Y";
                if (chkWithAddress.Checked)
                    withAddress = "Y";
                else
                    withAddress = "N";




                Reports.Master.rptViewer FrmPrint = new Reports.Master.rptViewer();
                string sHeader = "CUSTOMER WISE ORDER STATUS ";
                FrmPrint.ReportName = "rptOrderStatus_CustWise.rpt";

                if (cmbPrintList.Text == "ItemWise")
                {
                    FrmPrint.ReportName = "rptOrderStatus_ItemWise.rpt";
                    sHeader = "ITEM WISE ORDER STATUS ";
                }

                if (!chkPrintPreview.Checked)
                {
                    FrmPrint.DirectPrint = "T";
                }
                string qtyFlag = "";
                if (cmbQty.Text == "Pending Qty")
                { qtyFlag = "F"; }
                else if (cmbQty.Text == "Complete Qty")
                { qtyFlag = "T"; }

                FrmPrint.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> oList = new List<Weldano.AmisysItem>();

                oList.Add(new Weldano.AmisysItem("HeaderVisible", 0, withAddress, 0));
                oList.Add(new Weldano.AmisysItem("strIds1", 0, sOrderType, 0));
                oList.Add(new Weldano.AmisysItem("Header", 0, sHeader, 0));
                oList.Add(new Weldano.AmisysItem("FromDate", 0, dtFrom.ToString("yyyy-MM-dd"), 0));
                oList.Add(new Weldano.AmisysItem("Todate", 0, dtTo.ToString("yyyy-MM-dd"), 0));
                oList.Add(new Weldano.AmisysItem("ClearFlag", 0, qtyFlag, 0));
                oList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear.ToString(), 0));
                oList.Add(new Weldano.AmisysItem("ItemId", 0, alstItem.SelId.ToString(), 0));

                FrmPrint.ParameterList = oList;

                FrmPrint.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderStatusReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderStatusList = new frmSalesOrderStatusReport();

        }

        private void alstItem_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 365;
            alstItem.Y_Axis = gbWork.Location.Y + 90;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();            
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> dt = new List<ABM6_Item.ItemGroup>();
                dt = Program.ObjItemDL.ComboItemGroup();
                
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));

                if (dt.Count > 0)
                {
                    for (var i = 0; i < dt.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(dt[i].Name__IM_ItemName.ToString(), dt[i].Id__IM_ItemId));
                    }
                }
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
