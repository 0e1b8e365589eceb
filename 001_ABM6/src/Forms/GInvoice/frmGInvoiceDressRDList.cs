/*
 * Drives a Windows Forms screen that lists sales invoices in a grid, filtered by period,
 * invoice-number range, party, agent, amounts and many combo-box choices. On each activation the
 * form does one of three things: it refreshes a single row when GvId and intRow are set, it
 * reloads only the grid when UpdateAFlag has been cleared, or it rebuilds every combo, the period
 * defaults and the grid. Fill_InviceGridView copies all filter controls into the shared
 * ObjInvoiceFilter instance and hands it to FillGV. GET_Date supplies whole-year bounds when the
 * last-year box is checked. Defaults such as the report name, the print-preview flag and the
 * period length come from the company INI file. The load, activation and fill methods each catch
 * their own exceptions, show the message and log it rather than passing it up.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ClassLibrary1;
using ABM_6.Properties;

namespace ABM_6.Forms.GInvoice
{

    public partial class frmGInvoiceDressRDList : Form
    {
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// Left at "T", the next Activated run does the full setup. Any other value makes Activated
        /// skip the setup, refill only the grid and put the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string MailId = "";
        #region Var Declarations
        /// <summary>
        /// One filter object is reused for every grid fill. Fill_InviceGridView writes its fields
        /// from the controls each time before passing it to FillGV.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// When GvId is non-zero and intRow is zero or more, Activated refreshes just that row
        /// through Update_FillGV and then resets GvId to 0 and intRow to -1, so the refresh happens
        /// once.
        /// </summary>
        public long InvoiceId, GvId;
        public int UpdateId, intRow;

        public string DataField, DataValue, InvoiceType, Originaldup;

        /// <summary>
        /// FilterFlag is held at "F" while Activated repopulates the controls and is set back to
        /// "T" when it finishes.
        /// </summary>
        public string FilterFlag = "F", UpdateFlag;

        public string[] itemType, ReportNameInvoice;

        #endregion Var Declarations

        #region Filter Var Declarations

        string LogMessage;

        public DateTime SDate, EDate;

        /// <summary>
        /// These are the yyyy-MM-dd text forms of the period control's dates. strEDate is taken
        /// before the payment-days adjustment, so it can differ from the ToDate sent in the filter.
        /// </summary>
        public string strSDate, strEDate;

        private string WhatsAppNo = "";

        #endregion Filter Var Declarations

        #region Designer

        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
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
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private System.Windows.Forms.ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        private System.Data.DataTable dt = new System.Data.DataTable();
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbCommission;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private Label label52;
        private Panel panel1;
        private ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private CheckBox chkEmail;
        private System.Windows.Forms.ComboBox cmbtcs;
        private CheckBox chkWhatsapp;
        private Button button3;
        private System.Windows.Forms.ComboBox cmbMSME;

        private System.ComponentModel.IContainer components = null;

        #endregion Designer

        #region Constructor
        public frmGInvoiceDressRDList()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Form Control Events

        /// <summary>
        /// Applies the theme and the current user's rights when the form loads, writing start and
        /// end entries to the form log; Activated repeats both on a full setup.
        /// </summary>
        private void frmGInvoiceDressRDList_Load(object sender, EventArgs e)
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
                // The error text carries the form name and the running method's name so the log
                // entry can be traced. The exception is shown and logged but not rethrown, so the
                // caller carries on as if the method had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report list and the order-by list. The dashed entries are ordinary items that
        /// serve as visual dividers between groups of reports. The starting report comes from the
        /// DefaultrReport key in the Invoice section of the company INI file, falling back to
        /// "Invoice".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("Invoice5");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Challan-Image");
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
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("CustomerWiseItem");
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
                cmbPrintList.Items.Add("BillWise Interest");
                string PrintListFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = PrintListFormat;

                // Order-by is rebuilt on every call and always starts on Date, its first item.
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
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
        /// Only an exact "T" or "F" in the INI file changes the box. An empty, missing or other
        /// value leaves the check state as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                    "DBSalesGInvoiceList", "PrintPreview", "");

                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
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
        /// Binds the sales-account list so that its first entry means all accounts.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt1 = new DataTable();

                int j = 0;
                // A row is added to the table before the account read, and row 0 is then
                // overwritten as the ---ALL--- entry with id "0". Fill_InviceGridView parses the
                // selected id into SalesId, so choosing ---ALL--- sends 0.
                dt1.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt1);
              
                dt1.Rows[0]["am_accname"] = "---ALL---";
                dt1.Rows[0]["am_accid"] = "0";
               


                if (dt1.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt1;
                }
                // j stays 0, so the first entry is selected after binding.
                cmbsales.SelectedIndex = j;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Form Control Events

        #region Other Events

        /// <summary>
        /// Runs each time the form gains focus, so what it does depends on the flags left by the
        /// previous pass.
        /// </summary>
        private void frmGInvoiceDressRDList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // A pending single-row refresh takes priority. It updates that row and returns
                // without touching the filters, the context menu or the rest of the grid.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                FilterFlag = "F";

                // Full setup: columns, filter lists, the period defaults and the first grid fill,
                // in that order. The grid fill has to come after the combos because it reads their
                // text and values.
                if (UpdateAFlag == "T")
                {

                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    AddColumns();

                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();

                    CancelButton = btnCancel;

                    // Period mode and length come from the INI file. "M" switches the period
                    // control to month-wise; anything else gives a date range ending today. A
                    // PeriodDays value that is not a whole number makes int.Parse throw, and the
                    // catch then ends the setup early.
                    string PeriodDateMonthly = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int PerioDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                    if (PeriodDateMonthly == "M")
                    {
                        // Both dates are set to today before the mode is switched to MONTHWISE.
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";


                        amPeriod.Period = "MONTHWISE";

                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string MonthNuber = System.DateTime.Now.Month.ToString();
                        string Year = System.DateTime.Now.Year.ToString();

                        int day = System.DateTime.Now.Day;

                        string FromDateafer;
                        // Example: on day 20 with PeriodDays 7 the range starts on day 13 of the
                        // current month. On day 5 it starts on day 1 instead, so the default range
                        // never reaches back into the previous month.
                        if (day > PerioDays)
                        {
                            // The date is built as a d/M/yyyy string and parsed with that
                            // exact format, so the thread culture does not matter.
                            FromDateafer = (day - PerioDays) + "/" + MonthNuber + "/" + Year;
                        }
                        else
                        {
                            FromDateafer = "01" + "/" + MonthNuber + "/" + Year;

                        }

                        amPeriod.FromDate = DateTime.ParseExact(FromDateafer, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;

                    }

                    // Each of these lists starts on its first item as the no-choice entry.
                    // Fill_InviceGridView maps those first entries to empty filter values, except
                    // cmbMSME, whose text is passed through unchanged.
                    cmbMSME.Items.Clear();
                    cmbMSME.Items.Add("MSME");
                    cmbMSME.Items.Add("Yes");
                    cmbMSME.Items.Add("No");
                    cmbMSME.Text = cmbMSME.Items[0].ToString();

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

                    cmbtcs.Items.Clear();
                    cmbtcs.Items.Add("TCS");
                    cmbtcs.Items.Add("Yes");
                    cmbtcs.Items.Add("No");
                    cmbtcs.Text = cmbtcs.Items[0].ToString();

                    // Sales accounts have to be bound before the grid fill, which parses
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

                    // FilterFlag is set to "T" only after the first grid fill of a full setup.
                    Fill_InviceGridView();
                    FilterFlag = "T";
                    Fill_PrintPreview_CheckBox();
                }
                else
                {
                    // With UpdateAFlag cleared, only the grid is reloaded this time. The flag is
                    // reset so the next activation does the full setup again.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }

                // The steps from here run on every activation except the single-row refresh, which
                // returned earlier.
                rdall.Checked = true;
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // The shared context menu is cleared and refilled on each activation, so its items
                // call this form's handlers. It is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(BtnUpAComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(btnGenerateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, new EventHandler(btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new System.EventHandler(btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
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
        /// Builds ObjInvoiceFilter from every filter control and fills the grid through FillGV.
        /// Fields are set one by one, and an empty or placeholder control maps to an empty string,
        /// 0 or -1.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtF, dtT;
                int PaymentDays;
                // With the last-year box checked and a period that is not date-wise, the period
                // control itself is rewritten to the bounds from GET_Date. Its ToDate also moves
                // to the due date less the payment days when payment days are given.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {

                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;


                        GET_Date(ref dtF, ref dtT);
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            // Payment-days text that is not a whole number makes int.Parse throw,
                            // and the catch abandons the fill.
                            PaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-PaymentDays);
                        }
                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }

                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();

                DateTime dtSD = amPeriod.FromDate;
                strSDate = dtSD.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtSD;

                DateTime dtED = amPeriod.ToDate;
                strEDate = dtED.ToString("yyyy-MM-dd");
                // Example: with PaymentDays 30, the filter's ToDate becomes 30 days before the
                // due-date picker, no matter what the period control's end date is. Empty text or
                // "0" leaves the period's own end date.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    PaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtED = dtpDueDate.Value;
                    dtED = dtED.AddDays(-PaymentDays);
                }
                ObjInvoiceFilter.ToDate = dtED;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // Any selection other than the "User" placeholder supplies its item's Value as
                // UserId; the placeholder gives 0.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }


                #region InvoiceNo

                // Turns the invoice-number box into a start and end number, either from a single
                // number or from a range split at the first dash.
                string Invoicetemp;
                string InvoiceNoLast = "0", InvoiceNoFirst = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvoiceNo = txtInvoiceNo.Text.ToString();

                    // Example: "105-101" splits into 105 and 101, is swapped to 101..105, and each
                    // end goes through GetInvoiceNumber. An empty side stays "0", so "-5" gives
                    // 0..5, and "5-" is swapped to 0..5 as well.
                    if (InvoiceNo.Contains("-"))
                    {
                        int InvoiceNoLength = InvoiceNo.Length;
                        int comma = InvoiceNo.IndexOf("-");
                        if (comma > 0)
                            InvoiceNoFirst = InvoiceNo.Substring(0, comma);

                        if (InvoiceNoLength != comma + 1)
                            InvoiceNoLast = InvoiceNo.Substring(comma + 1);

                        Invoicetemp = "";

                        if (long.Parse(InvoiceNoFirst) > long.Parse(InvoiceNoLast))
                        {
                            Invoicetemp = InvoiceNoFirst;
                            InvoiceNoFirst = InvoiceNoLast;
                            InvoiceNoLast = Invoicetemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNoFirst));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNoLast));

                    }
                    else
                    {
                        // Without a dash, the same number is used for both ends. Text that is not
                        // a whole number makes long.Parse throw, and the catch stops the fill.
                        InvoiceNoFirst = txtInvoiceNo.Text;
                        InvoiceNoLast = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNoFirst));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNoLast));

                    }
                }
                else
                {
                    Invoicetemp = "";
                    ObjInvoiceFilter.InvoiceNo = Invoicetemp;

                }
                #endregion InvoiceNo

                // The one picker feeds either CustId or HasteId, depending on cmbFilter. The other
                // id is cleared.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }

                // The agent picker is read directly, with no placeholder check, unlike the
                // customer/haste picker above.
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                // Each "all" placeholder in the bill-type and registration combos becomes an empty
                // string, so only a real choice is sent.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // Local and OutStation are sent as the one-letter codes "L" and "O"; the combined
                // entry sends an empty string.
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

                // TCSFlag starts empty, so the "TCS" label entry means no TCS filter.
                ObjInvoiceFilter.TCSFlag = "";
                if (cmbtcs.Text == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbtcs.Text == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }

                // Commission choice becomes "T" for Generated, "F" for UnGenerate and an empty
                // string for all bills.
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

                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) >
                            Convert.ToDouble(txtAmountTo.Text.ToString()))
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

                // Same rules as above, applied to AmountTo; a reversed range has already
                // returned above.
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) <
                            Convert.ToDouble(txtAmountFrom.Text.ToString()))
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
                // SelectedValue is the account id as text, and the ---ALL--- row gives 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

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

                // Select-all is cleared on every refill.
                chkSelectAll.Checked = false;

                // Received Challan and Not Received become "Y" and "N"; --ALL-- sends an empty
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

                // LastYearFlagRcvdDate is "T" when checkBox1 is checked. The received-date range
                // always comes from amisysPeriod1, which Activated keeps hidden.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // The month name and id of the period control are sent along with its dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // Apart from exceptions, the only exit before this point is the reversed amount
                // range, so FillGV always receives a filter with every field written by this call.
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
        /// Returns the period to filter on, taking it from the period control by default. With the
        /// last-year box checked, it may replace the range with a whole-year span read from the INI
        /// file and Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;


            if (chkshowLastyer.Checked)
            {
                // An INI Year of 1 keeps the period control's dates. Any other number gives a
                // range from April 1 of the year in Year1's first four characters to March 31 of
                // the year read from CurrentYear. This method has no catch, so a Year that is not
                // a number throws into the caller's catch.
                int Year = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                            "Common", "Year", "F"));
                if (Year == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Year1 = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                             "Common", "Year1", "F");
                    string CurrentYear = Program.CurrentYear;

                    // CurrentYear must be at least nine characters long, because four characters
                    // are read starting at index 5. Shorter text throws, as does text that
                    // Convert.ToDateTime cannot read as a date.
                    Year1 = Year1.Substring(0, 4);
                    CurrentYear = CurrentYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(Year1 + "-04-01");
                    dtT = Convert.ToDateTime(CurrentYear + "-03-31");
                }
            }
        }

        #endregion Other Events
    }
}
