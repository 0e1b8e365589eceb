/*
 * Shows a list of invoices in a grid, colours each row by payment state, and writes column totals
 * into the grid's last row. When the form is activated, one of two things happens. If GvId and
 * intRow are set, it refreshes only that invoice. Otherwise it rebuilds the filter and print
 * combos from fixed lists, INI settings and sales accounts, then fills the grid. Either way it
 * ends by attaching the shared context menu to the grid. The table dt is bound to the grid, and
 * the totals, the row lookups and the re-selection all read it, so it must hold the listed
 * invoices before Update_FillGV runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ObbeNix;
using AmisysPeriodL;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Id of an invoice to refresh on the next activation; a nonzero value with intRow &gt;= 0
        /// makes Activated reload only that row, and it is reset to 0 right after so the refresh
        /// happens once.
        /// </summary>
        public long GvId;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row to re-select after a fill; negative means none. As an int field it starts at 0,
        /// so the first fill selects row 0 and then sets this to -1.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        /// <summary>
        /// "T" makes the next activation run the full setup; any other value makes that activation
        /// only reload the grid and put the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        /// <summary>
        /// Filter passed to the data layer by Update_FillGV; FillGV takes its own parameter of the
        /// same name, which hides this field inside that method.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Set to "F" at the start of each non-refresh activation and to "T" only once a full setup
        /// has filled the grid.
        /// </summary>
        public string FilterFlag = "F";
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Table bound to the grid; FillGV replaces it, Update_FillGV edits and re-sorts it, and
        /// Set_Color_CalculateTotal sums and looks up rows in it rather than in the grid.
        /// </summary>
        private DataTable dt = new DataTable();
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private System.ComponentModel.IContainer components = null;

        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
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
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;

        public frmInvoiceBELLEVIOList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs start and end, then applies the theme and the user's rights. Errors are shown and
        /// logged here, not rethrown, so the form still opens.
        /// </summary>
        private void frmInvoiceBELLEVIOList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the report-name list from scratch, so repeated activations do not add duplicate
        /// entries.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");

                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Delivery Challan1");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Invoice_VatDetail");
                cmbPrintList.Items.Add("Transport");

                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");

                // Reads the DefaultReportIndex key of the DefaultReport section from the company
                // INI, passing "Delivery Challan" as the last argument. The result is assigned to
                // Text, so the item is chosen by its name rather than by an index.
                string inivalue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DefaultReport", "DefaultReportIndex", "Delivery Challan");
                cmbPrintList.Text = inivalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the preview check box from the PrintPreview key; only "T" or "F" change it, and any
        /// other value, including empty, leaves its current state.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string inivalue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                if (inivalue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (inivalue == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales combo with "---All---" first, then each account of the sales group
        /// except the goods-return account, and preselects the configured sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                int intItem = 0;
                // The configured sales account id is turned into a long so it can be compared with
                // each account's id.
                String lngAgentId = Program.oGlobal.SalesAcc.ToString();
                long lAccId = Convert.ToInt64(lngAgentId.ToString());
                // j counts only the accounts actually added, so intItem ends up as a position
                // among added accounts, not among all returned ones.
                int j = 0;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (AccountList.Count > 0)
                {
                    for (int i = 0; i < AccountList.Count; i++)
                    {
                        // The goods-return account is skipped; it is neither added nor counted in
                        // j.
                        if (AccountList[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                        { }
                        else
                        {
                            if (lAccId == AccountList[i].Id__AM_AccId)
                            {
                                intItem = j;
                            }
                            cmbsales.Items.Add(new AmisysItem(AccountList[i].Name__AM_AccName.ToString(), AccountList[i].Id__AM_AccId));
                            j = j + 1;
                        }
                    }
                    // The +1 steps past "---All---". Example: accounts A(5), GR(9), B(7), with
                    // GoodsReturnAcc 9 and SalesAcc 7, give the items All, A, B. B was added at
                    // j=1, so Items[2], which is B, is chosen. If the sales account is not found,
                    // intItem stays 0 and the first account is chosen. If every account returned
                    // is the goods-return account, Items[1] does not exist and the exception goes
                    // to the catch below.
                    cmbsales.Text = cmbsales.Items[intItem + 1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, including a return to this form from another window, so all of
        /// its setup repeats each time the form regains focus.
        /// </summary>
        private void frmInvoiceBELLEVIOList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;

                // Refresh path. Only the row for GvId is re-read and replaced; clearing GvId
                // afterwards keeps the next activation from refreshing the same invoice again.
                if (GvId != 0 && intRow >= 0)
                {
                    this.Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    // UpdateAFlag stays "T" after this block, so each later activation repeats the
                    // whole setup below unless the flag is set to another value first.
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are added before any combo or grid fill, so the grid already has
                        // its columns when data is bound.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        this.CancelButton = btnCancel;

                        // The period defaults to a single day, today to today, each time setup
                        // runs.
                        amPeriod.Period = "DATEWISE";
                        amPeriod.FromDate = DateTime.Now;
                        amPeriod.ToDate = DateTime.Now;

                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // FilterFlag becomes "T" only after the grid has been filled with the
                        // default filters.
                        Fill_InviceGridView();
                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Reset first so the activation after this one runs the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                amPeriod.Focus();

                // The menu lives on Program.oGlobal rather than on this form, so it is cleared
                // before this form's items are added. Without the clear, each activation would
                // append another set of items.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, this.btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads only the invoice GvId through the data layer and replaces its row in dt. It
        /// then re-sorts, rebinds and recolours the grid. There is no try/catch here, so errors
        /// reach Activated's handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtUpdate = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dtUpdate, ObjInvoiceFilter, GvId);
            DataRow[] result;
            int RemoveRow;
            // If the data layer returns no row, dt is left unchanged but is still re-sorted and
            // rebound below.
            if (dtUpdate.Rows.Count > 0)
            {
                // Finds the current row by IM_Id; result[0] needs that invoice to already be in
                // dt.
                result = dt.Select("IM_Id='" + GvId + "'");
                RemoveRow = dt.Rows.IndexOf(result[0]);
                dt.Rows.RemoveAt(RemoveRow);
                // ImportRow appends the fresh row at the end, which is why the table is sorted
                // again by date and invoice number.
                dt.ImportRow(dtUpdate.Rows[0]);
            }
            DataView dvdt = new DataView(dt);
            dvdt.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable gives a new table in sorted order, so dt.Rows now matches grid order.
            // Set_Color_CalculateTotal relies on that when it turns GvId into a row index.
            dt = dvdt.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Replaces dt with a fresh table from the data layer, passing 0 instead of an invoice id,
        /// then binds it and applies colours and totals.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every grid row except the last, which receives the totals. For each row it
        /// computes due days, sets a colour and a Flag of C, P or F, and marks special cells.
        /// Afterwards it sums the amount columns from dt and restores the selection. Errors are
        /// swallowed by the empty catch at the end.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // Due days are written only for invoices with a pending amount; fully paid
                        // rows keep whatever DueDays value they were loaded with.
                        if (Convert.ToDouble(ZeroIfEmpty(dataGridView1["PendingAmt", i].Value)) != 0)
                        {
                            // Days is the whole number of days since the invoice date. Example: an
                            // invoice 40 days old with IM_PymtDays 30 gets 10 due days when
                            // chkWithPymtDays is checked and 40 when it is not. With IM_PymtDays
                            // 45 it gets 0.
                            TimeSpan Diff_dates = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int dueday = 0;
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (Diff_dates.Days > int.Parse(ZeroIfEmpty(dataGridView1["IM_PymtDays", i].Value)))
                                {
                                    dueday = Diff_dates.Days - int.Parse(ZeroIfEmpty(dataGridView1["IM_PymtDays", i].Value));
                                }
                                else
                                {
                                    dueday = 0;
                                }
                            }
                            else
                            {
                                dueday = Diff_dates.Days;
                            }
                            dataGridView1["DueDays", i].Value = dueday.ToString();
                        }
                        // Status is decided in order. Nothing pending or Cash gives green "C".
                        // Otherwise a positive net amount gives blue "P". Otherwise a positive GR
                        // amount gives blue "P". Anything left gives pink "F". So a cash bill with
                        // a pending amount still counts as "C".
                        if (Convert.ToDouble(ZeroIfEmpty(dataGridView1["PendingAmt", i].Value)) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["IM_NetAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(ZeroIfEmpty(dataGridView1["IM_GrAmt", i].Value)) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // Checked after the status chain, so IM_RMClear "T" overrides both colour
                        // and flag to "C" whatever was set above.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // A positive GR amount paints the first two cells and the id, number,
                        // date, LR and customer cells dark blue with white text. Cell styles take
                        // precedence over the row colour set above.
                        if (Convert.ToDouble(ZeroIfEmpty(dataGridView1["IM_GrAmt", i].Value)) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                        }
                        // The agent cell is highlighted when the invoice has a positive IM_CommId.
                        if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        // Applied after the GR marking, so for an invoice from another year the
                        // first four key cells turn light yellow. If that row also has a GR
                        // amount, those cells keep the white text set above.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Compute returns DBNull when there are no rows or all values are null, and its
                // ToString is empty, so that case leaves the total cell untouched. Sums come from
                // dt, so every loaded row is counted.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }


                dataGridView1.Focus();

                // The last grid row holds the totals and gets the program-wide totals colours
                // instead of a status colour.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow >= 0 means a row position should be restored.
                if (intRow >= 0)
                {
                    // After a single-row refresh the row may have moved in the re-sort, so it is
                    // found again by IM_Id in dt and intRow is updated to its new index.
                    if (GvId > 0)
                    {
                        DataRow[] foundRows;
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without an id, the stored index is selected once and then cleared to -1,
                        // so later fills do not move the selection again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns null, empty or whitespace-only cell values into "0" so they can be parsed as
        /// numbers; DBNull cells also become "0" because their ToString is empty. Any other value
        /// is returned as its unchanged text, so non-numeric text still fails when it is parsed.
        /// </summary>
        private static string ZeroIfEmpty(object value)
        {
            if (value == null || value.ToString().Trim() == "")
            {
                return "0";
            }
            return value.ToString();
        }
    }
}
