/*
 * Lets the user pick a sales/purchase summary report, its options and a date range, then opens a
 * report viewer with a query built for that report. Each time the form is activated, the period
 * and report choice go back to their defaults. On Print, Set_Query_InvoicelistDetail reads the
 * radio buttons and check boxes and joins one select per chosen row type with union. The query
 * uses MySQL functions such as ifnull, if and date_format. Print_InvoiceList passes the query
 * text, the dates and header flags as named parameters to rptViewer for
 * rptSalesPurchaseSummary1.rpt. Closing the form clears shared selection ids on Program.oGlobal
 * and puts a fresh instance in Program.frmZSalesPurchaseSummary.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Reports;

namespace ABM_6.Reports.Analysis
{
    /// <summary>
    /// RdSales, RdPurchase and rdInvoice share panel1, so only one of them can be checked at a
    /// time; the query builder relies on this.
    /// </summary>
    public class frmSalesPurchaseSummary : Form
    {
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdInvoice;
        private System.Windows.Forms.RadioButton RdPurchase;
        private System.Windows.Forms.CheckBox chkSPSummary;
        private System.Windows.Forms.RadioButton RdSales;
        private System.Windows.Forms.CheckBox chkWithQty;
        private System.Windows.Forms.CheckBox chkWithOpening;
        /// <summary>
        /// Holds the text of the most recent caught error, which is shown in a message box and
        /// written to the exception log.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not from the finalizer, then lets
        /// Form release the child controls.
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
        /// Builds the layout and wires the Load, Activated, FormClosed and button Click handlers.
        /// rdInvoice and rbtnWithAdd start checked, and the amPeriod dates set here are replaced in
        /// the Activated handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkWithQty = new System.Windows.Forms.CheckBox();
            this.chkWithOpening = new System.Windows.Forms.CheckBox();
            this.chkSPSummary = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RdPurchase = new System.Windows.Forms.RadioButton();
            this.RdSales = new System.Windows.Forms.RadioButton();
            this.rdInvoice = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(6, 3);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 189;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(414, 12);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(128, 21);
            this.rbtnWithoutAdd.TabIndex = 3;
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(557, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(65, 29);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithAdd.ForeColor = System.Drawing.Color.White;
            this.rbtnWithAdd.Location = new System.Drawing.Point(315, 12);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Size = new System.Drawing.Size(106, 21);
            this.rbtnWithAdd.TabIndex = 2;
            this.rbtnWithAdd.TabStop = true;
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(628, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 189;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(339, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "SALES PURCHASE SUMMARY";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.amPeriod);
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.panel1);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 12;
            this.gbWork.TabStop = false;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(156, 338);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 0;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkWithQty);
            this.groupBox1.Controls.Add(this.chkWithOpening);
            this.groupBox1.Controls.Add(this.chkSPSummary);
            this.groupBox1.Location = new System.Drawing.Point(385, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 213);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "&Type";
            // 
            // chkWithQty
            // 
            this.chkWithQty.AutoSize = true;
            this.chkWithQty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithQty.Location = new System.Drawing.Point(18, 87);
            this.chkWithQty.Name = "chkWithQty";
            this.chkWithQty.Size = new System.Drawing.Size(81, 21);
            this.chkWithQty.TabIndex = 2;
            this.chkWithQty.Text = "With Qty";
            this.chkWithQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkWithQty.UseVisualStyleBackColor = true;
            // 
            // chkWithOpening
            // 
            this.chkWithOpening.AutoSize = true;
            this.chkWithOpening.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithOpening.Location = new System.Drawing.Point(18, 60);
            this.chkWithOpening.Name = "chkWithOpening";
            this.chkWithOpening.Size = new System.Drawing.Size(109, 21);
            this.chkWithOpening.TabIndex = 1;
            this.chkWithOpening.Text = "With Opening";
            this.chkWithOpening.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkWithOpening.UseVisualStyleBackColor = true;
            // 
            // chkSPSummary
            // 
            this.chkSPSummary.AutoSize = true;
            this.chkSPSummary.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSPSummary.Location = new System.Drawing.Point(18, 33);
            this.chkSPSummary.Name = "chkSPSummary";
            this.chkSPSummary.Size = new System.Drawing.Size(159, 21);
            this.chkSPSummary.TabIndex = 1;
            this.chkSPSummary.Text = "With Return Summary";
            this.chkSPSummary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkSPSummary.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.RdPurchase);
            this.panel1.Controls.Add(this.RdSales);
            this.panel1.Controls.Add(this.rdInvoice);
            this.panel1.Location = new System.Drawing.Point(141, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 227);
            this.panel1.TabIndex = 1;
            // 
            // RdPurchase
            // 
            this.RdPurchase.AutoSize = true;
            this.RdPurchase.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.RdPurchase.Location = new System.Drawing.Point(13, 72);
            this.RdPurchase.Name = "RdPurchase";
            this.RdPurchase.Size = new System.Drawing.Size(139, 21);
            this.RdPurchase.TabIndex = 4;
            this.RdPurchase.Text = "Purchase Summary";
            this.RdPurchase.UseVisualStyleBackColor = true;
            // 
            // RdSales
            // 
            this.RdSales.AutoSize = true;
            this.RdSales.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.RdSales.Location = new System.Drawing.Point(13, 43);
            this.RdSales.Name = "RdSales";
            this.RdSales.Size = new System.Drawing.Size(115, 21);
            this.RdSales.TabIndex = 2;
            this.RdSales.Text = "Sales Summary";
            this.RdSales.UseVisualStyleBackColor = true;
            // 
            // rdInvoice
            // 
            this.rdInvoice.AutoSize = true;
            this.rdInvoice.Checked = true;
            this.rdInvoice.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rdInvoice.Location = new System.Drawing.Point(13, 14);
            this.rdInvoice.Name = "rdInvoice";
            this.rdInvoice.Size = new System.Drawing.Size(172, 21);
            this.rdInvoice.TabIndex = 0;
            this.rdInvoice.TabStop = true;
            this.rdInvoice.Text = "Sales Purchase Summary";
            this.rdInvoice.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 0;
            this.label1.Visible = false;
            // 
            // frmSalesPurchaseSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1041, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmSalesPurchaseSummary";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesPurchaseSummary_Load);
            this.Activated += new System.EventHandler(this.frmSalesPurchaseSummary_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesPurchaseSummary_FormClosed);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Receives the period dates each time the query is built.
        /// </summary>
        InvoiceFilter ObjFilter = new InvoiceFilter();
        public frmSalesPurchaseSummary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only writes start and end log entries; all setup runs in the Activated handler instead.
        /// </summary>
        private void frmSalesPurchaseSummary_Load(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs on every activation, not just the first, so returning to the form resets the period
        /// and the report choice the user made.
        /// </summary>
        private void frmSalesPurchaseSummary_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Setting the Theme Colors...
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Applies the current user's rights to the form's controls through the shared
                // global object.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The period starts as the program-wide financial year range.
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                // The DATEWISE value is replaced at once, so the control ends in MONTHWISE mode
                // with every month selected.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // Clearing and then setting rdInvoice makes its Checked value actually change.
                // Setting a radio button to checked also unchecks RdSales and RdPurchase in the
                // same panel, so the combined report is always the default.
                rdInvoice.Checked = false;
                rdInvoice.Checked = true;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure during setup is shown to the user and logged, and the form stays
                // open with whatever state was reached.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_InvoiceList();
        }
        /// <summary>
        /// Each call creates and shows a new, non-modal viewer, so printing twice leaves two
        /// viewers open.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                string ReportName = "";
                // Built from the program's financial-year dates, not the chosen period.
                // ToShortDateString follows the current culture's short date format.
                string FinancialYear = Program.FromDate.ToShortDateString() + " - " + Program.ToDate.ToShortDateString();
                ReportName = "rptSalesPurchaseSummary1.rpt";
                // The default header covers the combined report. For example, RdSales checked
                // gives "SALES SUMMARY" and RdPurchase checked gives "PURCHASE SUMMARY".
                string TypeOfSales = "SALES PURHASE SUMMARY";
                if (RdSales.Checked) {
                    TypeOfSales = "SALES SUMMARY";
                }
                else if (RdPurchase.Checked)
                {
                    TypeOfSales = "PURCHASE SUMMARY";
                }
                string FlagInDouble = "I";

                // The report receives a text flag, "T" when quantities are wanted and "F"
                // otherwise.
                string QtyFlag = "F";
                if (chkWithQty.Checked)
                {
                    QtyFlag = "T";
                }

                string InvoicelistDetail = Set_Query_InvoicelistDetail();

                // Report Viewer Form
                ABM_6.Reports.Master.rptViewer Rows = new ABM_6.Reports.Master.rptViewer();
                Rows.ReportName = ReportName;

                Rows.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                // The dates are sent as yyyy-MM-dd text, the same form the query uses in its
                // BETWEEN filters.
                ParameterList.Add(new AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                ParameterList.Add(new AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                // The full SQL text is handed to the report as a parameter instead of being run
                // here.
                ParameterList.Add(new AmisysItem("StrQuery", 0, InvoicelistDetail, 0));                    
                ParameterList.Add(new AmisysItem("Header", 0, TypeOfSales, 0));
                ParameterList.Add(new AmisysItem("Flag", 0, FlagInDouble, 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("FinancialYear", 0, FinancialYear, 0));
                ParameterList.Add(new AmisysItem("QtyFlag", 0, QtyFlag, 0));

                Rows.ParameterList = ParameterList;
                Rows.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns SQL text only and touches no database. Besides reading the controls, its one
        /// side effect is storing the period dates on ObjFilter.
        /// </summary>
        public string Set_Query_InvoicelistDetail()
        {
            DateTime FromDate = amPeriod.FromDate;
            DateTime ToDate = amPeriod.ToDate;
            string CmpCode = Program.oGlobal.CmpCode;
            string CmpName = Program.oGlobal.CmpName;

            ObjFilter.FromDate = FromDate;
            ObjFilter.ToDate = ToDate;
            string sQuery = "";

            // The outer select turns the calendar month into a position in an April-to-March year,
            // then sorts by it. April gives 1, December gives 9, January gives 10 and March gives
            // 12.
            sQuery = sQuery + " select *,if(month < 4,month+9,month-3) SrNo  from (  " + Environment.NewLine;
            // Becomes true after the first branch is added, so "union" is placed only between
            // branches and never before the first one.
            bool Multiple = false;
            if (chkWithOpening.Checked)
            {
                // Opening rows are pinned to month 4 (SrNo 1) so they sort first, with zero
                // amounts and metres. Pcs is the opening quantity, negated unless the sign is '+':
                // a sign of '-' with an opening of 50 gives -50.
                sQuery = sQuery + " select 4 Month ,0 BillAmt,0 SalesAmt,0 Taxable,IB_AccId IM_Id,date_format('"+ FromDate.ToString("yyyy-MM-dd") +"','%M-%Y') Date, " + Environment.NewLine;
                sQuery = sQuery + "  'OPENNING' SType, if(IB_OpeningSign='+',IB_Opening,(-1)*IB_Opening) Pcs, 0 Mtrs" + Environment.NewLine;
                sQuery = sQuery + " from items_balance where IB_Year  = '"+ Program.CurrentYear +"' " + Environment.NewLine;
                Multiple = true;
            }
            // Purchase rows are added for the combined and purchase-only reports. Rows with prefix
            // J or PR, or suffix PR, are left out.
            if(!RdSales.Checked)
            {
                if (Multiple)
                {
                    sQuery = sQuery + " union " + Environment.NewLine;
                }

                sQuery = sQuery + " select A.*,ifnull(P.Pcs,0) Pcs ,ifnull(M.Mtrs,0) Mtrs from ( " + Environment.NewLine;

                sQuery = sQuery + " select  Month(IM_Date) Month,IM_BillAmt BillAmt,IM_TotalAmt01 SalesAmt,IM_GTaxable Taxable,IM_Id, " + Environment.NewLine;
                sQuery = sQuery + " date_format(IM_Date,'%M-%Y') Date, 'PURCHASE' SType  from purchase_master   " + Environment.NewLine;
                sQuery = sQuery + " where  IM_Prefix not in ('J','PR') and IM_suffix != 'PR' " + Environment.NewLine;
                // The year filter is added only when the whole period falls inside
                // LorraTor.Company's date range. Outside it, only the date range limits the rows.
                if (LorraTor.Company.FromDate <= FromDate && ToDate <= LorraTor.Company.ToDate)
                {
                    sQuery = sQuery + " And  IM_Year = '" + Program.MyCmp2.CurrentYear + "' ";
                }
              
                sQuery = sQuery + " and  date(IM_Date) BETWEEN ('" + FromDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sQuery = sQuery + " )  A " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                // Per master id, pieces are summed from 'P' rate-type lines and metres from 'M'
                // lines. With the left joins and ifnull, a master with no such lines still
                // appears, with 0 for both.
                sQuery = sQuery + " (select  sum(IT_Pcs) Pcs ,IT_Id from purchase_transaction where IT_RateType = 'P' group by IT_Id) P on A.IM_Id = P.IT_Id " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Mtrs) Mtrs ,IT_Id from purchase_transaction where IT_RateType = 'M' group by IT_Id) M on A.IM_Id = M.IT_Id " + Environment.NewLine;
                Multiple = true;
            }
            // Sales returns (suffix SR) are included when the return option is checked and the
            // report is not purchase-only.
            if (chkSPSummary.Checked && !RdPurchase.Checked)
            {
                if (Multiple)
                {
                    sQuery = sQuery + " union " + Environment.NewLine;
                }

                sQuery = sQuery + " select A.*,ifnull(P.Pcs,0) Pcs ,ifnull(M.Mtrs,0) Mtrs from ( " + Environment.NewLine;

                sQuery = sQuery + " select  Month(IM_Date) Month,IM_BillAmt BillAmt,IM_TotalAmt01 SalesAmt,IM_GTaxable Taxable,IM_Id, " + Environment.NewLine;
                sQuery = sQuery + " date_format(IM_Date,'%M-%Y') Date, 'SALES RETURN' SType  from invoice_master   " + Environment.NewLine;
                sQuery = sQuery + " where  IM_Suffix  in ('SR') " + Environment.NewLine;
                if (LorraTor.Company.FromDate <= FromDate && ToDate <= LorraTor.Company.ToDate)
                {
                    sQuery = sQuery + " And  IM_Year = '" + Program.MyCmp2.CurrentYear + "' ";
                }

                sQuery = sQuery + " and  date(IM_Date) BETWEEN ('" + FromDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sQuery = sQuery + " )  A " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Pcs) Pcs ,IT_Id from invoice_transaction where IT_RateType = 'P' group by IT_Id) P on A.IM_Id = P.IT_Id " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Mtrs) Mtrs ,IT_Id from invoice_transaction where IT_RateType = 'M' group by IT_Id) M on A.IM_Id = M.IT_Id " + Environment.NewLine;
                Multiple = true;
            }
            // Because RdSales and RdPurchase cannot both be checked, at least one of the purchase
            // or sales branches is always added. The union therefore never ends up empty.
            if (!RdPurchase.Checked)
            {
                if (Multiple)
                {
                    sQuery = sQuery + " union " + Environment.NewLine;
                }

                sQuery = sQuery + " select A.*,ifnull(P.Pcs,0) Pcs ,ifnull(M.Mtrs,0) Mtrs from ( " + Environment.NewLine;

                sQuery = sQuery + " select  Month(IM_Date) Month,IM_BillAmt BillAmt,IM_TotalAmt01 SalesAmt,IM_GTaxable Taxable,IM_Id, " + Environment.NewLine;
                sQuery = sQuery + " date_format(IM_Date,'%M-%Y') Date, 'SALES' SType  from invoice_master   " + Environment.NewLine;
                // Excludes SR and AC prefixes and the SR suffix, so sales returns do not also show
                // up as sales.
                sQuery = sQuery + " where    IM_Prefix not in ('SR','AC') and IM_suffix != 'SR'  " + Environment.NewLine;
                if (LorraTor.Company.FromDate <= FromDate && ToDate <= LorraTor.Company.ToDate)
                {
                    sQuery = sQuery + " And  IM_Year = '" + Program.MyCmp2.CurrentYear + "' ";
                }

                sQuery = sQuery + " and  date(IM_Date) BETWEEN ('" + FromDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sQuery = sQuery + " )  A " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Pcs) Pcs ,IT_Id from invoice_transaction where IT_RateType = 'P' group by IT_Id) P on A.IM_Id = P.IT_Id " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Mtrs) Mtrs ,IT_Id from invoice_transaction where IT_RateType = 'M' group by IT_Id) M on A.IM_Id = M.IT_Id " + Environment.NewLine;
                Multiple = true;
            }

            // Purchase returns (suffix PR) are included when the return option is checked and the
            // report is not sales-only. With everything selected, the order is opening, purchase,
            // sales return, sales, purchase return.
            if (chkSPSummary.Checked && !RdSales.Checked)
            {
                if (Multiple)
                {
                    sQuery = sQuery + " union " + Environment.NewLine;
                }

                sQuery = sQuery + " select A.*,ifnull(P.Pcs,0) Pcs ,ifnull(M.Mtrs,0) Mtrs from ( " + Environment.NewLine;

                sQuery = sQuery + " select  Month(IM_Date) Month,IM_BillAmt BillAmt,IM_TotalAmt01 SalesAmt,IM_GTaxable Taxable,IM_Id, " + Environment.NewLine;
                sQuery = sQuery + " date_format(IM_Date,'%M-%Y') Date, 'PURCHASE RETURN' SType  from purchase_master   " + Environment.NewLine;
                sQuery = sQuery + " where  IM_Suffix  in ('PR') " + Environment.NewLine;
                if (LorraTor.Company.FromDate <= FromDate && ToDate <= LorraTor.Company.ToDate)
                {
                    sQuery = sQuery + " And  IM_Year = '" + Program.MyCmp2.CurrentYear + "' ";
                }

                sQuery = sQuery + " and  date(IM_Date) BETWEEN ('" + FromDate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                sQuery = sQuery + " )  A " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Pcs) Pcs ,IT_Id from purchase_transaction where IT_RateType = 'P' group by IT_Id ) P on A.IM_Id = P.IT_Id " + Environment.NewLine;
                sQuery = sQuery + " left join " + Environment.NewLine;
                sQuery = sQuery + " (select  sum(IT_Mtrs) Mtrs ,IT_Id from purchase_transaction where IT_RateType = 'M' group by IT_Id) M on A.IM_Id = M.IT_Id " + Environment.NewLine;
                Multiple = true;
            }

            // Closes the derived table opened by the outer select. Plain union drops rows that
            // match in every column.
            sQuery = sQuery + " ) A " + Environment.NewLine;
            sQuery = sQuery + " order by  SrNo " + Environment.NewLine;

            return sQuery;
        }
        /// <summary>
        /// Resets the shared customer, item, supplier and agent selections to 0. It then stores a
        /// new form instance, so a later open gets a fresh form instead of this closed one.
        /// </summary>
        private void frmSalesPurchaseSummary_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesPurchaseSummary = new frmSalesPurchaseSummary();
        }
    }
}
