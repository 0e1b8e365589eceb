/*
 * Lists sales invoices in a grid, filtered by period, customer or haste, agent, invoice-number
 * range, amount range, payment, commission, GST and challan state, and attaches a shared context
 * menu of actions to the grid. Each activation takes one of three paths: it refreshes a single row
 * when GvId and intRow were set, runs a one-time setup of columns, combos and the default period
 * read from the company INI file, or refills the grid from the current filters.
 * Fill_InviceGridView copies every filter control into the reused ObjInvoiceFilter and hands it to
 * FillGV, calling GET_Date when the last-year view is checked. During setup, AddColumns runs
 * before the first fill because it builds the column layout. fill_comboSales1 also runs first,
 * because the fill reads cmbsales.SelectedValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Reflection;
using Weldano;
using AmisysPeriodL;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Reports;
using Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using System.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : System.Windows.Forms.Form
    {
        public frmGInvoicePharmaList()
        {
            InitializeComponent();
        }

        #region Variable

        public long InvoiceId;
        /// <summary>
        /// Invoice id of a row to refresh; when it is non-zero on activation, only that row is
        /// refreshed through Update_FillGV, and the field is then reset to 0.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Works with blnSetupDone to choose the activation path; any value other than "T" skips
        /// setup once and is then set back to "T".
        /// </summary>
        public String UpdateAFlag = "T";
        /// <summary>
        /// Grid row paired with GvId. It starts at 0, so a pending refresh is decided by GvId
        /// alone; after a refresh it is set to -1.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;

        public string[] itemType;
        public string[] ReportNameInvoice;

        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// One filter object reused by every refill. Fill_InviceGridView overwrites its fields on
        /// each call; a field it does not assign on a given call keeps the value from the call
        /// before.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        bool blnMailFlag = false;

        /// <summary>
        /// Built in every catch block from the form name, method name, message and source, then
        /// shown to the user and written to the exception log.
        /// </summary>
        String LogMessage;
        public string MailId = "";
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Holds "F" while an activation is running and "T" once it has finished.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Set only at the end of a successful setup, so setup runs at most once per form instance;
        /// if setup throws part way, the next activation tries it again.
        /// </summary>
        private bool blnSetupDone = false;

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// strSDate and strEDate are set by Fill_InviceGridView as yyyy-MM-dd text of the period
        /// bounds.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Form-level table; fill_comboSales1 declares its own local table with the same name and
        /// does not use this one.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        /// <summary>
        /// Its SelId is cast to long and stored as either the customer id or the haste id,
        /// depending on the text of cmbFilter.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnManualClear;
        /// <summary>
        /// Second period control, copied into RFromDate and RToDate on every fill; activation hides
        /// it.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Main period control; its from and to dates bound the invoice list and may be rewritten
        /// by the last-year logic.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbCommission;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Button btnEmail;

        #endregion

        #region Event
        /// <summary>
        /// Logs start and end, applies the theme, and passes the form and Program.LstUserRights to
        /// UserStatus; activation setup repeats the last two calls. Any exception is shown in a
        /// message box and logged.
        /// </summary>
        private void frmGInvoicePharmaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        /// <summary>
        /// Fills the print-report combo with a fixed list and the sort combo with Date and InvNo.
        /// The "-------------" separators are ordinary items, so the user can select them like any
        /// report name.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
				cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");

                // Reads the saved default report name from the Invoice section; when the key is
                // absent, the fallback is "Invoice".
                string selRep = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = selRep;

                //Sort-By

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Sort order always starts at the first item, Date, whatever was chosen before.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets the print-preview check box from the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String Print = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                // Only "T" or "F" changes the box; any other value, including an absent key,
                // leaves the designer state as it is.
                if (Print == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Print == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds cmbsales to a table of sales accounts loaded through Program.ObjAccountDL, with a
        /// first row relabelled as the all-accounts choice.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Rows.Add();

                int myValue = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);

                // Row 0 gets the label ---ALL--- and id 0, so choosing it makes
                // Fill_InviceGridView send SalesId 0.
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";

                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // Always selects index 0, the ---ALL--- row, after every rebuild of the combo.
                cmbsales.SelectedIndex = myValue;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses among a single-row refresh, the one-time setup and a plain refill, then rebuilds
        /// the shared context menu on every path except the single-row refresh.
        /// </summary>
        private void frmGInvoicePharmaList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;

                // A pending single-row refresh returns early. The filters, the grid contents and
                // the context menu are left as they are, and FilterFlag is not touched.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0; intRow = -1;
                    return;
                }
                else
                {
                    FilterFlag = "F";
                    // "T" asks for the full rebuild on the first activation: columns, all combos
                    // and the default period. Later activations, or any other value, skip setup
                    // and refill the grid with the current filters; a value other than "T" then
                    // resets itself to "T".
                    if (UpdateAFlag == "T" && !blnSetupDone)
                    {
                        // Theme and user status are applied again here because columns and combos
                        // are created after the Load handler has run.
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Builds the grid columns before any fill, because the fill binds with
                        // AutoGenerateColumns turned off.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The Customer and Haste texts must match the comparison in
                        // Fill_InviceGridView, which chooses CustId or HasteId by them.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_ComboPrint();

                        Fill_ComboUser();

                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        // Period defaults to "D" and PeriodDays to 7. A non-numeric PeriodDays
                        // makes Int32.Parse throw; the catch block then reports it, and setup is
                        // not marked done.
                        String Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        Int32 PeriodDay = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        // In month mode both dates are set to today and Period is assigned
                        // DATEWISE and then MONTHWISE; MONTHWISE is the value left on the control.
                        if (Period == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {

                            amPeriod.Period = "DATEWISE";
                            String Months = System.DateTime.Now.Month.ToString();
                            String Years = System.DateTime.Now.Year.ToString();
                            int Days = System.DateTime.Now.Day;
                            String Date;
                            // The start date goes back PeriodDays days but never past the first of
                            // the month. With PeriodDays 7, the 20th gives the 13th and the 5th
                            // gives the 1st. On the 7th itself the test is not strictly greater,
                            // so the start is also the 1st.
                            if (Days > PeriodDay)
                            {
                                Date = (Days - PeriodDay) + "/" + Months + "/" + Years;
                            }
                            else
                            {
                                Date = "01/" + Months + "/" + Years;
                            }
                            // The day/month/year string is parsed in that order, whatever the
                            // culture.
                            amPeriod.FromDate = DateTime.ParseExact(Date, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        // Every combo below starts at its first item. Fill_InviceGridView compares
                        // these exact texts, so renaming an item here needs the same change there.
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

                        // Must come before Fill_InviceGridView, which parses
                        // cmbsales.SelectedValue into SalesId.
                        fill_comboSales1();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        // First fill uses the default period and the first item of every combo.
                        Fill_InviceGridView();

                        FilterFlag = "T";
                        // Print-preview and setup-done state are set only after the first fill has
                        // returned without throwing out of this block.
                        Fill_PrintPreview_CheckBox();
                        blnSetupDone = true;
                    }
                    else
                    {
                        // Setup is skipped on this activation; the flag is restored so that only
                        // this one activation is affected.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    // Resets the radio group to all on every activation that is not a single-row
                    // refresh.
                    rdall.Checked = true;
                    this.amPeriod.Focus();
                    amisysPeriod1.Visible = false;
                    // The context menu is shared through Program.oGlobal. It is cleared and
                    // refilled on each activation so that its items call this form's handlers, and
                    // only then attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new System.EventHandler(this.BtnUpAComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new System.EventHandler(this.btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, new System.EventHandler(this.btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new System.EventHandler(this.btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(this.btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrintNew_Click));


                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                    FilterFlag = "T";

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and calls FillGV. A parse failure in
        /// any box jumps to the catch block and leaves the grid unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                #region Date Filter

                DateTime Sd, Ed;

                // The last-year view applies only when the period is not DATEWISE. GET_Date
                // replaces the range, and the result is written back to amPeriod, so the control
                // shows the new dates as well.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        Sd = amPeriod.FromDate;
                        Ed = amPeriod.ToDate;
                        GET_Date(ref Sd, ref Ed);
                        // With payment days set, the end becomes the due date minus that many
                        // days. For example, a due date on the 30th with 10 days gives the 20th.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {

                            Int32 Days = Int32.Parse(txtPaymentDays.Text.ToString());
                            Ed = dtpDueDate.Value;
                            Ed = Ed.AddDays(-Days);
                        }
                        amPeriod.FromDate = Sd;
                        amPeriod.ToDate = Ed;
                    }
                }

                #endregion


                DateTime tDate = amPeriod.FromDate;
                // strSDate is taken from the period start, and strEDate just below from the period
                // end, before any payment-days change; only ObjInvoiceFilter.ToDate gets the
                // adjusted date.
                strSDate = tDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;

                tDate = amPeriod.ToDate;
                strEDate = tDate.ToString("yyyy-MM-dd");
                // Same payment-days rule as above, applied to the filter's ToDate. A blank box or
                // "0" keeps the period end. Text that is not an integer makes Int32.Parse throw.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {

                    Int32 Days = Int32.Parse(txtPaymentDays.Text.ToString());
                    tDate = dtpDueDate.Value;
                    tDate = tDate.AddDays(-Days);
                }
                ObjInvoiceFilter.ToDate = tDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // "User" is the text compared for the no-user case and gives UserId 0; any other
                // text casts the selected item to AmisysItem and takes its Value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                //City Filter
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string StartNo = "0";
                string EndNo = "0";

                // Text with a dash is read as a range and the bounds are put in order. "120-95"
                // gives 95 to 120. "-50" keeps a start of 0, giving 0 to 50. "50-" keeps an end of
                // 0, which then swaps to 0 to 50. Each bound is converted through
                // Program.ObjInvoiceDL.GetInvoiceNumber, and non-numeric text throws.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    String txtInvNo = txtInvoiceNo.Text.ToString();
                    if (txtInvNo.Contains("-"))
                    {
                        Int32 len = txtInvNo.Length;
                        Int32 indx = txtInvNo.IndexOf("-");

                        if (indx > 0)
                            StartNo = txtInvNo.Substring(0, indx);
                        if (len != (indx + 1))
                            EndNo = txtInvNo.Substring(indx + 1);

                        string StrTemp = "";
                        if (long.Parse(StartNo) > int.Parse(EndNo))
                        {
                            StrTemp = StartNo;
                            StartNo = EndNo;
                            EndNo = StrTemp;

                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));

                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same
                        // invoice.
                        StartNo = txtInvoiceNo.Text; EndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                }
                else
                {
                    // An empty box clears InvoiceNo only; the start and end numbers are not
                    // assigned on this path.
                    String InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                // Only the id that matches the filter choice is assigned on this call.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //Bale No
                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                // Any choice other than all bills is passed as its display text, for example "Due
                // Bills".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                #region Commission
                // Generated maps to "T", UnGenerate to "F", and anything else to an empty string.
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }
                #endregion

                // The registration choice is passed as its display text, or as an empty string for
                // --ALL--.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                // Local maps to "L", OutStation to "O", and the combined choice to an empty
                // string.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }
                // An amount bound is -1 when its box is empty or when that box holds only a dot.
                // When either box is only a dot, the reversed-range check is skipped and the other
                // box is parsed on its own. From 500 and To 100 shows the message and returns
                // before any fill.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = txtAmountFrom.Text == "." ? -1 : Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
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
                // Same rules for the upper bound; a reversed pair has already returned above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = txtAmountTo.Text == "." ? -1 : Convert.ToDouble(txtAmountTo.Text.ToString());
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

                // SelectedValue is the AM_AccId of the chosen row; the ---ALL--- row gives 0.
                ObjInvoiceFilter.SalesId = Int64.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Cash and Credit pass through as they are; the combined choice gives an empty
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
                // The select-all box is cleared before each refill, because the rows it referred
                // to are about to be replaced.
                chkSelectAll.Checked = false;
                // Received Challan maps to "Y", Not Received to "N", and --ALL-- to an empty
                // string.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }

                // The check box becomes a "T" or "F" flag for the received-date filter.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                // The received-date range is copied even while its control is hidden.
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // Month name and id come from the main period control.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;


                // All filter fields are set before this call; the amount check above is the only
                // path that returns without reaching it.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts from the main period's dates and replaces them only when the last-year box is
        /// checked.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // A Year value of 1 keeps the period as it is. Any other number builds a financial
                // year from 1 April to 31 March. A value that is not an integer throws here, and
                // this method does not catch it.
                int Yr = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (Yr == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string TempYR = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string TempYear = Program.CurrentYear;
                    // The start year is the first four characters of Year1, and the end year is
                    // characters 6 to 9 of Program.CurrentYear. Shorter strings throw
                    // ArgumentOutOfRangeException, which reaches the caller's catch block.
                    TempYR = TempYR.Substring(0, 4);
                    TempYear = TempYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(TempYR + "-04-01");
                    dtT = Convert.ToDateTime(TempYear + "-03-31");
                }
            }
        }
        #endregion

        #region Function

        /// <summary>
        /// Rebuilds the grid columns from scratch and gets the layout from
        /// AmiGridView.SetGridViewList, using the same DBSalesGInvoiceList key as the INI settings.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding data adds no columns beyond the layout built
                // here.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the with-address box from the company INI file. Only "T" or "F" changes it; any
        /// other value leaves the current state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                String With_Add = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (With_Add.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (With_Add.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region DataFill

        /// <summary>
        /// Styles the grid and widens columns 0 and 2. It indexes columns 0 to 4 directly, so a
        /// layout with fewer than five columns throws ArgumentOutOfRangeException, which the catch
        /// block reports.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                // For Row Background Color Setting
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Alternating rows are pink on a white base, and selected rows show white text on
                // blue.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;// For Selected Row Back Color
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White; // For Selected Row Fore Color
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #endregion
    }
}
